/*
 * Switches each of five boss models between an idle clip and a death clip, depending on whether
 * Controller reports that boss as unlocked. Start does nothing, so the clips change only when
 * another script calls UpdateAnimations.
 */
using UnityEngine;

public class BossScript : MonoBehaviour
{
    /// <summary>
    /// Each Animation field pairs with the idle and death clip names below that share its prefix,
    /// and those names must match clips on that component.
    /// </summary>
    public Animation snakeAnimation;
    public Animation batAnimation;
    public Animation bearAnimation;
    public Animation horseAnimation;
    public Animation wolfAnimation;

    public string snakeIdleAnim;
    public string snakeDeathAnim;

    public string batIdleAnim;
    public string batDeathAnim;

    public string bearIdleAnim;
    public string bearDeathAnim;

    public string horseIdleAnim;
    public string horseDeathAnim;

    public string wolfIdleAnim;
    public string wolfDeathAnim;

    void Start ()
    {
    }

    /// <summary>
    /// All five unlock flags are read first. Then each boss independently plays its death clip if
    /// unlocked, or its idle clip otherwise.
    /// </summary>
    public void UpdateAnimations()
    {
        bool  snake = Controller.IsSnakeBossUnlocked();
        bool bat  = Controller.IsBatBossUnlocked();
        bool bear  = Controller.IsBearBossUnlocked();
        bool horse  = Controller.IsHorseBossUnlocked();
        bool wolf  = Controller.IsWolfBossUnlocked();

        if(snake){
            snakeAnimation.Play(snakeDeathAnim);
        }
        else{
            snakeAnimation.Play(snakeIdleAnim);
        }

        if(bat){
            batAnimation.Play(batDeathAnim);
        }
        else{
            batAnimation.Play(batIdleAnim);
        }

        if(bear){
            bearAnimation.Play(bearDeathAnim);
        }
        else{
            bearAnimation.Play(bearIdleAnim);
        }

        if(horse){
            horseAnimation.Play(horseDeathAnim);
        }
        else{
            horseAnimation.Play(horseIdleAnim);
        }

        if(wolf){
            wolfAnimation.Play(wolfDeathAnim);
        }
        else{
            wolfAnimation.Play(wolfIdleAnim);
        }

    }
}

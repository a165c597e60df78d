/*
 * Sets up one level-select button: it shows the level number and shows the lock icon only when the
 * level is locked. For an unlocked level, each star past the earned count gets its "_Background"
 * sprite; for a locked level, every star is hidden.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{
    public UISprite[] starSprites;
    public UISprite lockSprite;
    public UILabel numberLabel;

    private void Start()
    {
    }

    public void Init(int levelNumber, bool isUnlocked, int stars)
    {
        this.numberLabel.text = levelNumber.ToString();
        this.lockSprite.gameObject.SetActive(!isUnlocked);
        if (isUnlocked)
        {
            for (int i = 0; i < this.starSprites.Length; i++)
            {
                string spriteName = this.starSprites[i].spriteName;
                // With three stars and stars = 2, only i = 2 passes (3 > 2), so the third star
                // gets the suffix. The Contains check keeps a repeated Init from adding the suffix
                // twice.
                if (i + 1 > stars && !spriteName.Contains("Background"))
                {
                    spriteName += "_Background";
                }
                this.starSprites[i].spriteName = spriteName;
            }
        }
        else
        {
            for (int j = 0; j < this.starSprites.Length; j++)
            {
                this.starSprites[j].gameObject.SetActive(false);
            }
        }
    }
}

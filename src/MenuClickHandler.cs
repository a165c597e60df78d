/*
 * Handles main-menu button presses by forwarding each one to the Menu held in the menu field. It
 * covers wild play, family, kills, upgrades, adventures, battles, the rewarded video and
 * how-to-play. Level buttons read their level number from the pressed button's name.
 */
using UnityEngine;

public class MenuClickHandler : MonoBehaviour {

	void Start () {
	
	}
	
	#region WILD PLAY

	public Menu menu;
	public void WildPlayClicked()
		{
		        menu.StartWildPlay();
		}

    public void FamilyClicked()
	{
	    menu.ShowFamilyMenu();
	}

	/// <summary>
	/// Shows an interstitial directly instead of going through the menu. ShowInterstial limits
	/// showing to devices and non-pro builds.
	/// </summary>
	public void MoreGamesClocked()
	{
		AdManager.ShowInterstial();

	}
    public void KillsClicked()
	{
	    menu.ShowKillsMenu();
	}

    public void UpgradesClicked()
	{
	    menu.ShowUpgradesMenu(false);
	}

    public void BattlesBackClicked()
	{
	    menu.HideBattlesMenu();
	}
    
    public void FamilyBackClicked()
	{
	    menu.HideFamilyMenu();
	}
    
    public void KillsBackClicked()
	{
	    menu.HideKillsMenu();
	}
    
    public void AdventuresBackClicked()
	{
	    menu.HideAdventuresMenu();
	}

    public void UpgradesBackClicked()
	{
	    menu.HideUpgradesMenu();
	}

	public void StrengthUpgradeClicked(){
		menu.UpgradeStength();
	}

	public void SpeedUpgradeClicked(){
		menu.UpgradeSpeed();
	}

	public void StaminaUpgradeClicked(){
		menu.UpgradeStamina();
	}


    
    /// <summary>
    /// Takes the last two characters of a 14-character button name and the last character of any
    /// other name. For example, a 14-character name ending in "12" loads level 12, and a shorter
    /// name ending in "7" loads level 7. If parsing fails, TryParse leaves myLevel at 0, and
    /// LoadAdventure(0) is still called.
    /// </summary>
    public void LevelButtonClicked()
    {

        string buttonName = UIButton.current.name;
        int myLevel = 0;
        string levelString = string.Empty;
        if (buttonName.Length == 14)
        {
           levelString = buttonName.Substring (buttonName.Length - 2, 2);
            
        }
        else
        {
            levelString = buttonName.Substring (buttonName.Length - 1, 1);
        }
        int.TryParse(levelString, out myLevel);
		menu.LoadAdventure(myLevel);
    }

    #endregion

    #region BATTLES

    /// <summary>
    /// Battle1 to Battle6 pass the enemy types with values 1 to 6, in enum order.
    /// </summary>
    public void Battle1Clicked()
	{
		menu.StartBattle(Constants.EnemyType.kEnemyBat);
	}

    public void Battle2Clicked()
       {
           menu.StartBattle(Constants.EnemyType.kEnemyBear);
       }

    public void Battle3Clicked()
       {
           menu.StartBattle(Constants.EnemyType.kEnemyHorse);
       }

    public void Battle4Clicked()
       {
           menu.StartBattle(Constants.EnemyType.kEnemySnake);
       }

    public void Battle5Clicked()
       {
           menu.StartBattle(Constants.EnemyType.kEnemyDoberman);
       }

    public void Battle6Clicked()
       {
           menu.StartBattle(Constants.EnemyType.kEnemyWolf);
       }
    #endregion

    #region BEASTS
    #endregion
    #region UPGRADES
    public void UpgradesPopupClicked()
	{
	    menu.HideUpgradesPopup();
	}
    #endregion

    #region MONEY
    /// <summary>
    /// Passes the request to the menu. It does not call AdManager directly.
    /// </summary>
    public void ShowRewardedVideo()
    {
        menu.ShowRewardedVideo();
    }
    #endregion
    #region HOW TO PLAY

    public void HowToPlayClicked()
       {
           menu.ShowHowToPlayMenu();
       }

    public void HowToPlayBackClicked()
       {
           menu.HideHowToPlayMenu();
       }

    public void BossPressed()
       {
           menu.ShowBossMenu();
       }

    public void BossBackPressed()
       {
           menu.HideBossMenu();
       }
    #endregion
}

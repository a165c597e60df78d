/*
 * Drives the main menu scene: it fills labels, level buttons and stat bars from Controller, slides
 * menu panels in and out with iTween, sells stat upgrades for currency, pays rewarded-video
 * rewards and queues the gameplay scene. Every panel change goes through Move, which does nothing
 * while the upgrades popup is visible. Scene loading happens in two steps: StartGame stores the
 * scene name, and MovementComplete loads it once the slide to the loading panel ends. UpdateData
 * is rerun after each purchase or reward so the shown values follow Controller's state.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	
	/// <summary>
	/// Local x offsets that put a panel off screen; a panel at (XNegValue, 0) or (XPosValue, 0) is
	/// out of view, and (0, 0) is the on-screen spot.
	/// </summary>
	public float XNegValue;
	public float XPosValue;
	public float YNegValue;
	public float YPosValue;
	
	
	public Transform mainMenuTransform;
	public Transform killsMenuTransform;
	public Transform upgradesMenuTransform;
	public Transform adventuresMenuTransform;
	public Transform loadingMenuTransform;
	public Transform battlesMenuTransform;
	public Transform familyMenuTransform;
	public Transform howToPlayMenuTransform;
	public Transform bossTransform;
	
	public Transform strengthBarGroup;
	public Transform speedBarGroup;
	public Transform staminaBarGroup;

    public Popup upgradesPopup;

	public Transform levelButtons;
	
	
	public UILabel totalKillsLabel;
	
	public UILabel strengthUpgradePriceLabel;
	public UILabel speedUpgradePriceLabel;
	public UILabel staminaUpgradePriceLabel;
	
	public UILabel availableCurrencyLabel;
	public UILabel totalCurrencyLabel;

	public UILabel rewardVideoLabel;
	
	/// <summary>
	/// Label i shows the kills for index i + 1, so the first label reads Controller.GetKills(1).
	/// </summary>
	public UILabel[] killCounterLabels;
	
	public GameObject objects3D;
	public GameObject background;
	
	/// <summary>
	/// Scene name queued by StartGame; while it is non-null, the next MovementComplete loads it.
	/// </summary>
	private string sceneToLoad;
	
	private bool isMoving;

    // Use this for initialization
	void Start () {
		
		// Controller is initialised before UpdateData reads any values from it.
		Controller.Init();
		
		isMoving = false;
		sceneToLoad = null;
		
		UpdateData();
		
		// The flag is cleared so it acts only once, and the upgrades panel is placed instantly
		// with no tween.
		if(Controller.shouldSwitchToUpgrades)
		{
			Controller.shouldSwitchToUpgrades = false;
			ShowUpgradesMenu(true);
		}
		
		// The interstitial check runs one second after the scene starts.
		Invoke("CheckForStartingAd", 1f);
	}
	
	private void Update()
	{
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.Quit();
		}
	}

	private void CheckForStartingAd()
	{
		if(!Controller.isProVersion && Controller.canPlayStartingAd)
		{
			AdManager.ShowInterstial();
		}
	}
	
	private void UpdateData()
	{
		totalKillsLabel.text = Controller.GetTotalKills().ToString();
		totalCurrencyLabel.text = Controller.GetTotalCurrency().ToString();
		availableCurrencyLabel.text = Controller.GetCurrency().ToString();
		rewardVideoLabel.text = Controller.GetRewardVideoValue().ToString();
		
		
		for(int i = 0; i < killCounterLabels.Length; i ++)
		{
			killCounterLabels[i].text = Controller.GetKills(i + 1).ToString();
		}

		// Buttons are found by the names LevelButton_1 to LevelButton_N, where N is the child
		// count, so each child must follow that naming; button j + 1 gets its unlock state and
		// star count.
		for(int j = 0; j < levelButtons.childCount; j ++)
		{
			LevelButton lvlButton = levelButtons.FindChild("LevelButton_" + (j + 1)).gameObject.GetComponent<LevelButton>();

			bool isUnlocked = Controller.IsAdventureUnlocked(j + 1);
			int numStars = Controller.GetLevelStars(j + 1);

			lvlButton.Init(j + 1, isUnlocked, numStars);
		}

		
		int currentStrength = Controller.GetStrengthPoints();
		int currentSpeed = Controller.GetSpeedPoints();
		int currentStamina = Controller.GetStaminaPoints();
		
		UpdateBars(strengthBarGroup, currentStrength);
		UpdateBars(speedBarGroup, currentSpeed);
		UpdateBars(staminaBarGroup, currentStamina);
		
		//	update prices
		
		if(currentStrength >= 10)
		{
			strengthUpgradePriceLabel.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			strengthUpgradePriceLabel.text = Controller.GetStrengthUpgradePrice().ToString();
		}
		
		if(currentSpeed >= 10)
		{
			speedUpgradePriceLabel.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			speedUpgradePriceLabel.text = Controller.GetSpeedUpgradePrice().ToString();
		}
		
		if(currentStamina >= 10)
		{
			staminaUpgradePriceLabel.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			staminaUpgradePriceLabel.text = Controller.GetStaminaUpgradePrice().ToString();
		}
	}
	
	//	bars
	private void UpdateBars(Transform barsParent, int currentValue)
	{
		// Bars are named Bar_1 upward; bar k is shown only when currentValue is at least k, so a
		// value of 3 turns on Bar_1 to Bar_3 and hides the rest.
		for(int i = 0; i < barsParent.childCount; i ++)
		{
			GameObject barImage = barsParent.FindChild("Bar_" + (i + 1)).gameObject;
			
			if(currentValue >= (i + 1))
			{
				barImage.SetActive(true);
			}
			else
			{
				barImage.SetActive(false);
			}
		}
	}

	private void Move(Transform panel1, Transform panel2, Vector2 panel1TargetPos, Vector2 panel2TargetPos, bool isInstant = false)
	{
		// No panel moves while the upgrades popup is visible.
		if(!IsPopupShowing())
		{
			if(!isMoving)
			{
				isMoving = true;
			}
			
			// Instant moves place both panels and call MovementComplete before Move returns.
			if(isInstant)
			{
				panel1.localPosition = panel1TargetPos;
				panel2.localPosition = panel2TargetPos;
				
				
				MovementComplete();
			}
			else
			{	
				// Both tweens last 0.5 s and each calls MovementComplete on this object when it
				// ends, so an animated move completes twice.
				iTween.MoveTo(panel1.gameObject, iTween.Hash("time", 0.5f, "islocal", true, "x", panel1TargetPos.x, "y", panel1TargetPos.y, "easetype", iTween.EaseType.easeInOutCubic, "onCompleteTarget", gameObject, "onComplete", "MovementComplete"));
				iTween.MoveTo(panel2.gameObject, iTween.Hash("time", 0.5f, "islocal", true, "x", panel2TargetPos.x, "y", panel2TargetPos.y, "easetype", iTween.EaseType.easeInOutCubic, "onCompleteTarget", gameObject, "onComplete", "MovementComplete"));
			}
		}
	}

	void MovementComplete()
	{
		isMoving = false;
		
		// Only the first completion loads the scene, because sceneToLoad is cleared before
		// loading; unused assets are released before the switch.
		if(sceneToLoad != null)
		{
			string _scene = sceneToLoad;
			sceneToLoad = null;
			
			Resources.UnloadUnusedAssets();
			
			Application.LoadLevel(_scene);
		}
	}
	
	/// <summary>
	/// Takes the price when it is affordable: with 50 currency, a price of 30 leaves 20 and returns
	/// true, while a price of 60 changes nothing and returns false.
	/// </summary>
	private bool CanUpdate(int price)
	{
		int currency = Controller.GetCurrency();
		
		if(currency >= price)
		{
			Controller.UpdateCurrency(-price);
			return true;
		}
		
		return false;
	}
	
	private void PlayUpgradeSound()
	{
		if(audio)
		{
			audio.Play();
		}
	}
	
	private void ShowLowMeatPopup()
	{
		if(AdManager.IsRewardedVideoAvailable())
		{
			upgradesPopup.Init("Not enough meat\nunits to upgrade.\n\nWatch video to earn\nfree meat units.");
		}
		else
		{
			upgradesPopup.Init("Not enough meat\nunits to upgrade.");	
		}
	}
	
	/// <summary>
	/// Credits the current reward value, lets Controller change the next reward value, refreshes
	/// the labels and unregisters this callback.
	/// </summary>
	private void RewardedVideoComplete()
	{
		Controller.UpdateCurrency(Controller.GetRewardVideoValue());
		
		Controller.UpdateRewardVideoValue();
		
		UpdateData();
		
		AdManager.UnRegisterRewardVideoCompletion();
	}
	
	private bool IsPopupShowing()
	{
		return upgradesPopup.IsPopupActive();
	}
	
	private void StartGame(Transform currentMenuTransform)
	{
		// The scene is queued first so that the slide to the loading panel ends by loading it.
		sceneToLoad = "GamePlayScene";
			
		Move(currentMenuTransform, loadingMenuTransform, new Vector2(XNegValue, 0f), new Vector2(0f,0f));
	}
	
	
	//	button responses
	
	//	show/ hide methods for each menu display/ hide
	
	public void ShowKillsMenu()
	{
		// Each Show method slides the main menu off to one side and brings its panel to (0, 0);
		// the matching Hide method reverses this, sending the panel out the opposite side.
		Move(mainMenuTransform, killsMenuTransform, new Vector2(XPosValue, 0f), new Vector2(0f, 0f));
	}
	
	public void HideKillsMenu()
	{
		Move(mainMenuTransform, killsMenuTransform, new Vector2(0f,0f), new Vector2(XNegValue, 0f));
	}
	
	public void ShowUpgradesMenu(bool isInstant=false)
	{
		// The rewarded video is cached when the upgrades panel opens, before the low-currency
		// popup may offer it.
		AdManager.CacheRewardedVideo();
		Move(mainMenuTransform, upgradesMenuTransform, new Vector2(XPosValue, 0f), new Vector2(0f, 0f), isInstant);
	}
	
	public void HideUpgradesMenu()
	{
		Move(mainMenuTransform, upgradesMenuTransform, new Vector2(0f,0f), new Vector2(XNegValue, 0f));
	}
	
	public void ShowAdventuresMenu()
	{
		Move(mainMenuTransform, adventuresMenuTransform, new Vector2(XNegValue, 0f), new Vector2(0f, 0f));
	}
	
	public void HideAdventuresMenu()
	{
		Move(mainMenuTransform, adventuresMenuTransform, new Vector2(0f,0f), new Vector2(XPosValue, 0f));
	}
	
	public void ShowBattlesMenu()
	{
		Move(mainMenuTransform, battlesMenuTransform, new Vector2(XNegValue, 0f), new Vector2(0f, 0f));
	}
	
	public void HideBattlesMenu()
	{
		Move(mainMenuTransform, battlesMenuTransform, new Vector2(0f,0f), new Vector2(XPosValue, 0f));
	}
	
	public void ShowFamilyMenu()
	{
		familyMenuTransform.GetComponent<FamilyPanel>().CheckForVisibleMembers();
		
		Move(mainMenuTransform, familyMenuTransform, new Vector2(XNegValue, 0f), new Vector2(0f, 0f));
	}
	
	public void HideFamilyMenu()
	{
		Move(mainMenuTransform, familyMenuTransform, new Vector2(0f,0f), new Vector2(XPosValue, 0f));
	}
	
	public void ShowHowToPlayMenu()
	{
		Move(mainMenuTransform, howToPlayMenuTransform, new Vector2(XNegValue, 0f), new Vector2(0f, 0f));
	}
	
	public void HideHowToPlayMenu()
	{
		Move(mainMenuTransform, howToPlayMenuTransform, new Vector2(0f,0f), new Vector2(XPosValue, 0f));
	}

	public void ShowBossMenu()
	{
		bossTransform.GetComponent<BossScript>().UpdateAnimations();

		Move(mainMenuTransform, bossTransform, new Vector2(XNegValue, 0f), new Vector2(0f, 0f));
	}

	public void HideBossMenu()
	{
		Move(mainMenuTransform, bossTransform, new Vector2(0f,0f), new Vector2(XPosValue, 0f));
	}

	public void HideUpgradesPopup()
	{
		upgradesPopup.Hide();
	}
	
	
	//	nav buttons
	
	public void StartWildPlay()
	{
		Controller.SetGameType(Constants.GameType.kGameTypeNormal);
		StartGame(mainMenuTransform);
	}
	
	public void StartBattle(Constants.EnemyType type)
	{
		Controller.SetGameType(Constants.GameType.kGameTypeBattles);
		
		Controller.SetBattleType(type);
		
		StartGame(battlesMenuTransform);
	}

	//	upgrade buttons
	public void UpgradeStength()
	{
		// The stat rises only after CanUpdate has taken the currency; otherwise the low-currency
		// popup opens.
		if(CanUpdate(Controller.GetStrengthUpgradePrice()))
		{
			Controller.UpdateStrength();
			UpdateData();
			PlayUpgradeSound();
		}
		else
		{
			ShowLowMeatPopup();
		}
	}
	
	public void UpgradeSpeed()
	{
		if(CanUpdate(Controller.GetSpeedUpgradePrice()))
		{
			Controller.UpdateSpeed();
			UpdateData();
			PlayUpgradeSound();
		}
		else
		{
			ShowLowMeatPopup();
		}
	}
	
	public void UpgradeStamina()
	{
		if(CanUpdate(Controller.GetStaminaUpgradePrice()))
		{
			Controller.UpdateStamina();
			UpdateData();
			PlayUpgradeSound();
		}
		else
		{
			ShowLowMeatPopup();
		}
	}


	//	level buttons
	public void LoadAdventure(int num)
	{
		// Locked adventures only log a message; unlocked ones store the number on Controller and
		// start gameplay from the adventures panel.
		bool isUnlocked = Controller.IsAdventureUnlocked(num);
		
		if(isUnlocked)
		{
			Controller.SetGameType(Constants.GameType.kGameTypeAdventures);
			Controller.adventureNumber = num;
			
			StartGame(adventuresMenuTransform);
		}
		else
		{
			print("still locked " + num);
		}
	}
	
	


	public void ShowRewardedVideo()
	{
		if(!IsPopupShowing())
		{	
			// On success the callback is registered; on platforms other than the iPhone and OSX
			// players the reward is also paid at once, which unregisters the callback again.
			bool status = AdManager.ShowRewardedVideo();
				
			if(status)
			{	
				AdManager.RegisterRewardVideoCompletion(RewardedVideoComplete);
				
				if
				(
					Application.platform != RuntimePlatform.IPhonePlayer &&
					Application.platform != RuntimePlatform.OSXPlayer
				)
				{
					RewardedVideoComplete();
				}
			}
			else
			{
				upgradesPopup.Init("Video not\navailable.\n\nTry again\nLater.");
			}
		}
	}
}

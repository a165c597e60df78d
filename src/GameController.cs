/*
 * Runs one play session in this scene. Start reads the game mode from Controller and sets up
 * either a counted play or an adventure with kill targets, and input and the stamina drain wait
 * for the state to reach started. That happens after a loading delay, or when
 * AdventuresPlayClicked is called in adventure mode. Kills reported through UpdateData count
 * toward a battle win or reduce adventure targets, and an empty stamina slider ends the run. Every
 * end path goes through ShowGameOverItems, which stops enemy generation and cancels the Invoke
 * timers. Awake stores a static instance so other objects can reach the controller through
 * SharedController.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
	public KTPlayer player;
	public EnemyGenerator enemyGenerator;
	public SoundManager soundManager;

	public KTSlider staminaSlider;				

	public AdventuresPanel adventuresPanel;

	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject messagePanel;
	public GameObject gameOverExtraItems;
	public GameObject loadingPanel;
	public GameObject joystick;
	public GameObject pauseMoreGamesButton;

	public UILabel currencyLabel;
	public UILabel gameOverLabel;		
	public UILabel helpLabel;			
	public UILabel msgLabel;			
	public UILabel adShowLabel;

	public Transform gameOverSpriteTransform;
	public float gameOverNormalYPos = 60.0f;
	public float gameOverSpecialYPos = 140.0f;
	public float maxTerrainXPos;
	public float maxTerrainZPos;

	public float adShowTimeInSeconds;

	public GameObject terrain;

	public GameObject dayEnemyGroup, nightEnemyGroup;
	public FamilyMember dayFamilyMember, nightFamilyMember;

	/// <summary>
	/// Set by the first GameController to run Awake; a later instance does not replace it.
	/// </summary>
	static GameController sharedInstance = null;		

	/// <summary>
	/// isUsingControls is true between a joystick move start and move end. hasTouchCancelled
	/// reflects whether the first touch was cancelled in the most recent frame that had touches.
	/// </summary>
	private bool isUsingControls, hasTouchCancelled;

	private int collectedCurrency;
	private int battleWonCount;					
	private int adventuresCompleteBonus;
	/// <summary>
	/// Counts toggle steps of the achievement blink in ShowLabel; it goes back to 0 after five
	/// steps.
	/// </summary>
	private int achLabelShowCount;
	/// <summary>
	/// Remaining hide steps of the low-energy blink; HideLowEnergyLabel counts it down.
	/// </summary>
	private int lowEnergyShowCount;
	/// <summary>
	/// Seconds left in the on-screen countdown before an interstitial is shown.
	/// </summary>
	private int adShowCounter;

	private Constants.GameState state;			
	private Constants.ExtraType adventuresExtra;	
	/// <summary>
	/// adventuresEnemyTypes and adventuresCompleteValues are parallel arrays: index i holds a
	/// target enemy type and how many of that type are still to be killed.
	/// </summary>
	private Constants.EnemyType[] adventuresEnemyTypes;
	private Constants.EnemyType adventuresEnemyParent;
	private int[] adventuresCompleteValues;
	private int extraCount;

	void Awake(){
		if (sharedInstance == null){
			sharedInstance = this;			
		}
	}

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps slider events from reaching a disabled
	/// controller and avoids double handlers after a re-enable.
	/// </summary>
	void OnEnable(){
		staminaSlider.SliderEmpty += SliderEmpty;
		staminaSlider.SliderLessThan20 += SliderLessThan20;
	}

	void OnDisable(){
		staminaSlider.SliderEmpty -= SliderEmpty;
		staminaSlider.SliderLessThan20 -= SliderLessThan20;
	}

	// Use this for initialization
	void Start () {
		// Must run before the game type, game time or adventures data are read below.
		Controller.Init ();

		isUsingControls = false;

		staminaSlider.Init (Controller.GetGameTime ());

		collectedCurrency = 0;
		battleWonCount = 0;
		adventuresCompleteBonus = 0;
		achLabelShowCount = 0;
		extraCount = 0;

		// With a value of 0 this only draws the zeroed currency label, because the kill-counting
		// branch needs a positive value.
		UpdateData (0);

		state = Constants.GameState.kGameStateNotStarted;

		adventuresExtra = Constants.ExtraType.kExtraNone;
		adventuresEnemyParent = Constants.EnemyType.kEnemyNone;

		// Only non-adventure modes raise the play count that ShowGameOverItems uses to decide on
		// interstitials. Adventure mode leaves the state at not started until
		// AdventuresPlayClicked runs.
		if (Controller.GetGameType () != Constants.GameType.kGameTypeAdventures) {		
			Controller.UpdateGamePlayCount ();

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {		
				messagePanel.SetActive (true);
			}
		} else {			
			Constants.AdventuresData data = Controller.GetAdventuresData ();
			string heading = data.Heading ();
			string description = data.Description ();
			adventuresCompleteBonus = data.BonusValue ();
			adventuresExtra = data.Extra ();
			extraCount = data.ExtraCount ();

			// The loop is bounded by the KillCount length, so TargetType needs at least that many
			// entries. For example, KillCount {3,2} with TargetType {Wolf, Bear} means three
			// wolves and two bears. Element 0 of TargetType becomes the parent type handed to the
			// enemy generator.
			adventuresCompleteValues = new int[data.KillCount ().Length];
			adventuresEnemyTypes = new Constants.EnemyType[data.TargetType ().Length];
			adventuresEnemyParent = data.TargetType () [0];						
			for (int i = 0; i < adventuresCompleteValues.Length; i++) {	
				adventuresCompleteValues [i] = data.KillCount () [i];
				adventuresEnemyTypes [i] = data.TargetType () [i];
			}
			adventuresPanel.Init (Constants.AdventuresPanelType.kAdventuresPanelStart, "Adventure " + Controller.adventureNumber, heading, description, -1);				
		}

		terrain.SetActive (true);

		StartCoroutine (HideLoadingPanel ());

		// The first check comes after one interval and then repeats every interval;
		// ShowGameOverItems cancels it.
		InvokeRepeating ("CheckForAds", adShowTimeInSeconds, adShowTimeInSeconds);
		ShowDayItems ();
	}

	/// <summary>
	/// After one second, mobile non-adventure games keep the message panel up for another 4.5 s
	/// before the state starts, while other platforms start at once. In adventure mode the state is
	/// left unchanged here.
	/// </summary>
	IEnumerator HideLoadingPanel(){
		yield return new WaitForSeconds (1.0f);
		loadingPanel.SetActive (false);
		joystick.SetActive (true);

		if (Controller.GetGameType () != Constants.GameType.kGameTypeAdventures) {
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {							
				messagePanel.SetActive (true);
				StartCoroutine (HideMessagePanel ());
			} else {
				state = Constants.GameState.kGameStateStarted;
				messagePanel.SetActive (false);	
			}

			if (Controller.GetGameType () == Constants.GameType.kGameTypeBattles) {
				soundManager.PlayBattleStartSound ();
			}
		} 		
		
		// Freezing rotation on all three axes stops physics from tipping or spinning the player.
		player.rigidbody.constraints = RigidbodyConstraints.FreezeRotationY | 
									RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

		StartCoroutine (EnableComps ());		
		StartCoroutine (player.PlayStartingSound ());
	}

	/// <summary>
	/// The camera and radar are turned on 0.5 s after the loading panel hides, which is 1.5 s after
	/// Start.
	/// </summary>
	IEnumerator EnableComps(){
		yield return new WaitForSeconds (0.5f);
		Camera.main.GetComponent<KTCamera> ().enabled = true;	
		
		player.GetComponent<RadarSystem> ().enabled = true;
	}

	// Update is called once per frame
	void Update () {	
		// Stamina drains and keys are read only in the started state, so pausing or ending the
		// game stops the drain.
		if (CanInteract && HasGameStarted) {
			staminaSlider.UpdateSlider ();						
			CheckKeyboardControls ();						
		}

		// Escape returns to the menu in any state, including paused or ended.
		if (Input.GetKeyDown (KeyCode.Escape)){			
			HomePressed ();			
		}

		if (Application.platform == RuntimePlatform.Android || 
		    Application.platform == RuntimePlatform.IPhonePlayer){
			if (Input.touchCount > 0){
				if (Input.GetTouch (0).phase == TouchPhase.Canceled){
					hasTouchCancelled = true;
				} else {
					hasTouchCancelled = false;
				}
			}
		}
	}


	void OnDestroy(){
		if (sharedInstance != null) {
			Destroy (sharedInstance);
		}
	}

	#region slider call back
	/// <summary>
	/// A value of -1 for the stars makes an adventure count as failed, since only 3 counts as
	/// success.
	/// </summary>
	void SliderEmpty () {		
		player.Die ();
		if (Controller.GetGameType () == Constants.GameType.kGameTypeBattles) {
			gameOverLabel.text = "You Lost, Try Again";		
			soundManager.PlayLoseSound ();
		}
		ShowGameOverItems (-1);
	}

	/// <summary>
	/// Six hide steps at 0.5 s each make the label blink six times over about six seconds.
	/// </summary>
	void SliderLessThan20(){				
		soundManager.PlayLowEnergySound ();

		lowEnergyShowCount = 6;		
		msgLabel.text = "Energy Low,\nHunt Now!";
		ShowLowEnergyLabel ();		
	}

	void ShowLowEnergyLabel(){
		msgLabel.gameObject.SetActive (true);
		Invoke ("HideLowEnergyLabel", 0.5f);
	}

	void HideLowEnergyLabel(){
		lowEnergyShowCount--;
		msgLabel.gameObject.SetActive (false);

		if (lowEnergyShowCount > 0) {
			Invoke ("ShowLowEnergyLabel", 0.5f);
		}
	}

	#endregion

	#region utility functions

	public static GameController SharedController(){
		return sharedInstance;
	}

	public bool UsingControls {
		get { return isUsingControls; }
	}

	void BattleWon(){	
		ShowGameOverItems ();
		gameOverLabel.text = "You Won!";
		soundManager.PlayWinSound ();		
	}

	/// <summary>
	/// The ended-state guard turns repeated calls into no-ops, so the first outcome wins. Because
	/// the state is already ended when the bonus is added through UpdateData, the adventure
	/// counting that follows cannot re-enter this block.
	/// </summary>
	void ShowGameOverItems(int stars = -1){		
		if (state != Constants.GameState.kGameStateEnded) {
			state = Constants.GameState.kGameStateEnded;
			enemyGenerator.StopGeneration ();

			if (Controller.GetGameType () == Constants.GameType.kGameTypeAdventures) {
				// Only 3 stars counts as success. The bonus goes both to the session label through
				// UpdateData and to saved currency through Controller.UpdateCurrency.
				if (stars == 3) {
					UpdateData (adventuresCompleteBonus);
					Controller.UpdateCurrency (adventuresCompleteBonus);

					adventuresPanel.Init (Constants.AdventuresPanelType.kAdventuresPanelCompleted,
					                      "Adventure Complete", string.Empty, "Go Dog",
					                      3);
					Controller.UnlockAdventure (Controller.adventureNumber + 1);
					Controller.SetAventureStars (Controller.adventureNumber, 3);
					player.BecomeIdle (true);
					soundManager.PlayWinSound ();
				} else {					
					adventuresPanel.Init (Constants.AdventuresPanelType.kAdventuresPanelFailed,
					                      "Adventure Failed", string.Empty, "Try Again Dog",
					                      0);
					soundManager.PlayLoseSound ();
				}
			} else {				
				gameOverPanel.SetActive (true);
				UpdateGameOverUI ();
			}

			// An interstitial is shown on even play counts above 1, such as 2, 4 and 6, but not on
			// 1 or 3. The count is checked here in every mode.
			int count = Controller.GetGamePlayCount ();
			if (count % 2 == 0 && count > 1) {						
				AdManager.ShowInterstial ();
			}

			// Cancelling the pending timers stops the low-energy blink and the ad countdown from
			// firing over the end screen.
			CancelInvoke ("ShowLowEnergyLabel");
			CancelInvoke ("HideLowEnergyLabel");
			CancelInvoke ("CheckForAds");
			CancelInvoke ("DecreaseCounter");

			msgLabel.gameObject.SetActive (false);							
			adShowLabel.gameObject.SetActive (false);
		}
	}

	void UpdateGameOverUI(){
		gameOverSpriteTransform.localPosition = new Vector3 (gameOverSpriteTransform.localPosition.x, gameOverNormalYPos,
		                                                               gameOverSpriteTransform.localPosition.z);
	}

	/// <summary>
	/// Unpausing first restores Time.timeScale to 1 before the load, because the time scale carries
	/// over into the next scene.
	/// </summary>
	void LoadLevel (string levelName){			
		if (pausePanel.activeSelf) {	
			PauseGame(false);
		}
		if (gameOverPanel.activeSelf) {
			gameOverPanel.SetActive(false);
		}
		if (adventuresPanel.gameObject.activeSelf) {
			adventuresPanel.gameObject.SetActive(false);
		}

		messagePanel.SetActive (true);
		Resources.UnloadUnusedAssets ();
		Application.LoadLevel (levelName);	
	}

	/// <summary>
	/// The 4.5 s wait is measured from when HideLoadingPanel shows the panel; the game starts only
	/// afterwards.
	/// </summary>
	IEnumerator HideMessagePanel(){		
		yield return new WaitForSeconds (4.5f);
		messagePanel.SetActive (false);
		state = Constants.GameState.kGameStateStarted;
	}

	#endregion

	#region joystick controls

	/// <summary>
	/// The joystick callbacks are ignored unless the state is started.
	/// </summary>
	void On_JoystickMoveStart (MovingJoystick move){
		if (CanInteract && HasGameStarted) {
			Move (new Vector2 (move.joystickValue.x, move.joystickValue.y), move.joystickAxis.y);
			isUsingControls = true;
		}	
	}
	
	void On_JoystickMove (MovingJoystick move){
		if (CanInteract && HasGameStarted) {
			Move(new Vector2 (move.joystickValue.x, move.joystickValue.y), move.joystickAxis.y);			
		}
	}
	
	void On_JoystickMoveEnd (MovingJoystick move){
		if (CanInteract && HasGameStarted) {
			player.Move(Vector2.zero, Constants.PlayerState.kPlayerIdle);
			isUsingControls = false;
		}
	}

	/// <summary>
	/// A vertical axis of 0.5 or more runs and anything lower walks. For example, 0.7 runs while
	/// 0.3 or -0.4 walks.
	/// </summary>
	void Move (Vector2 movingVal, float yAxis){		
		Constants.PlayerState playerState = Constants.PlayerState.kPlayerWalking;	
		if (yAxis >= 0.5) {
			playerState = Constants.PlayerState.kPlayerRunning;
		}

		player.Move (movingVal, playerState);
	}

	void CheckKeyboardControls(){		
	}

	#endregion

	//data update with game
	public void UpdateData(int val, Constants.EnemyType type = Constants.EnemyType.kEnemyNone
	                       , Constants.ExtraType extra = Constants.ExtraType.kExtraNone){
		collectedCurrency += val;
		currencyLabel.text = collectedCurrency.ToString ();

		if (val > 0) {			
			if (Controller.GetGameType() == Constants.GameType.kGameTypeBattles){
				UpdateBattleWonCount();
			} else if (Controller.GetGameType() == Constants.GameType.kGameTypeAdventures){
				UpdateAdventuresCount(type, extra);
			}
		}
	}

	public void ReduceEnemies(Enemy enemy){
		enemyGenerator.ReduceEnemies (enemy);
	}

	/// <summary>
	/// CanInteract is true only in the started state. HasGameStarted is also true when the game is
	/// paused or ended.
	/// </summary>
	public bool CanInteract {
		get {
			if (state == Constants.GameState.kGameStateStarted){
				return true;
			}

			return false;
		}
	}

	public bool HasGameStarted {
		get {
			if (state == Constants.GameState.kGameStateNotStarted){
				return false;
			}

			return true;
		}
	}

	/// <summary>
	/// A time scale of 0 also holds WaitForSeconds coroutines and Invoke timers, because they run
	/// on scaled time.
	/// </summary>
	public void PauseGame(bool isPaused){
		if (isPaused) {
			state = Constants.GameState.kGameStatePaused;
			Time.timeScale = 0.0f;
		} else {						
			state = Constants.GameState.kGameStateStarted;
			Time.timeScale = 1.0f;			
		}
		
		pausePanel.SetActive (isPaused);
	}

	/// <summary>
	/// Maps each of the nine listed types to a number from 1 to 9; any other type gives 0.
	/// </summary>
	public int GetEnemyTypeNumber(Constants.EnemyType type){
		int number = 0;
		switch (type) {
			case Constants.EnemyType.kEnemyBat: number = 9; break;
			case Constants.EnemyType.kEnemyBear: number = 4; break;
			case Constants.EnemyType.kEnemyHorse: number = 7; break;
			case Constants.EnemyType.kEnemySnake: number = 3; break;
			case Constants.EnemyType.kEnemyDoberman: number = 1; break;
			case Constants.EnemyType.kEnemyWolf: number = 6; break;
			case Constants.EnemyType.kEnemyRabbit: number = 5; break;
			case Constants.EnemyType.kEnemyDuck: number = 8; break;
			case Constants.EnemyType.kEnemyPig: number = 2; break;
		}

		return number;
	}

	/// <summary>
	/// Any type not listed returns an empty tag.
	/// </summary>
	public string GetEnemyTag(Constants.EnemyType type){
		string tag = string.Empty;

		switch (type) {
			case Constants.EnemyType.kEnemyBat: tag = "Bat"; break;
			case Constants.EnemyType.kEnemyBear: tag = "Bear"; break;
			case Constants.EnemyType.kEnemyHorse: tag = "Horse"; break;
			case Constants.EnemyType.kEnemySnake: tag = "Snake"; break;
			case Constants.EnemyType.kEnemyDoberman: tag = "Doberman"; break;
			case Constants.EnemyType.kEnemyWolf: tag = "Wolf"; break;
			case Constants.EnemyType.kEnemyRabbit: tag = "Rabbit"; break;
			case Constants.EnemyType.kEnemyDuck: tag = "Duck"; break;
			case Constants.EnemyType.kEnemyPig: tag = "Pig"; break;
		}

		return tag;
	}

	public void HomePressed(){		
		LoadLevel ("MenuScene");
	}

	public void RestartPressed(){		
		LoadLevel (Application.loadedLevelName);
	}

	public void ApplyPlayerDamage(int damageValue){
		staminaSlider.UpdateSliderValue (damageValue);
	}

	/// <summary>
	/// The win triggers on an exact match. With a battleEnemyCount of 5, the fifth positive
	/// UpdateData call wins.
	/// </summary>
	private void UpdateBattleWonCount(){
		battleWonCount++;
		
		if (battleWonCount == Controller.battleEnemyCount) {
			BattleWon ();
		}
	}

	/// <summary>
	/// The extra must match unless adventuresExtra is kExtraCount, which accepts any extra. The
	/// break makes one kill count against one index only, the first matching type.
	/// </summary>
	private void UpdateAdventuresCount(Constants.EnemyType type, Constants.ExtraType extra){
		for (int i = 0; i < adventuresEnemyTypes.Length; i++) {			
			if (adventuresEnemyTypes[i] == type) {
				if (extra == adventuresExtra || adventuresExtra == Constants.ExtraType.kExtraCount) {
					RegisterAdventure(type, i);
					break;
				}
			}
		}	
	}

	/// <summary>
	/// Counts stop at zero, so extra kills of a finished type change nothing, though the end check
	/// still runs. For example, {3,2} becomes {0,2} after three wolves, and then {0,0} after two
	/// bears, which ends the adventure with 3 stars.
	/// </summary>
	private void RegisterAdventure(Constants.EnemyType type, int index){
		if (adventuresCompleteValues[index] > 0){
			adventuresCompleteValues[index]--;
		}		
					
		if (ShouldEndAdventure()){
			ShowGameOverItems(3);
		}
	}

	private bool ShouldEndAdventure(){
		int count = 0;
		for (int i = 0; i < adventuresCompleteValues.Length; i++) {
			count += adventuresCompleteValues[i];			
		}	

		if (count == 0) {
			return true;
		}	

		return false;
	}

	/// <summary>
	/// Before the start it begins play. After the start it raises the adventure number, capped at
	/// maxAdventures, and reloads the scene whatever the outcome was.
	/// </summary>
	public void AdventuresPlayClicked(){
		if (HasGameStarted == false){ 
			messagePanel.SetActive (false);
			adventuresPanel.gameObject.SetActive(false);
			state = Constants.GameState.kGameStateStarted;
		} else {
			if (Controller.adventureNumber < Controller.maxAdventures){
				Controller.adventureNumber++;
			}
			RestartPressed();
		}
	}

	public void PlayBackgroundSound(bool isDay){
		soundManager.PlayBackgroundSound (isDay);
	}

	public void CallEnemyGenerator(){
		enemyGenerator.Init(adventuresExtra, extraCount, adventuresEnemyParent);
	}

	public void UpgradesPressed(){
		Controller.shouldSwitchToUpgrades = true;
		HomePressed ();
	}

	/// <summary>
	/// CancelInvoke before Invoke restarts the 2 s timer, so repeated presses keep the label
	/// visible.
	/// </summary>
	public void AskForHelp(){
		Constants.HelpState helpState = player.CallFamilyMembers ();
		if (player.State != Constants.PlayerState.kPlayerDead && helpState != Constants.HelpState.kHelpNoEnemy) {
			string helpString = "You don't have any Family yet";
			if (helpState == Constants.HelpState.kHelpOn) {
				helpString = "Help is on the Way";
			}

			helpLabel.text = helpString;
			helpLabel.gameObject.SetActive (true);

			CancelInvoke("RemoveHelpLabel");
			Invoke("RemoveHelpLabel", 2.0f);
		}
	}	

	private void RemoveHelpLabel(){
		CancelInvoke ("RemoveHelpLabel");
		helpLabel.gameObject.SetActive (false);
	}

	//alert calls
	public void ShowFamilyAlert(){		
		soundManager.PlayFamilySound ();
		ShowAchNotification ("You found a\nfamily member!!");
	}

	public void ShowBossAlert(){		
		soundManager.PlayBossSound ();
		ShowAchNotification ("You beat a Boss!!");
	}

	public void ShowGameWonAlert(){		
		Invoke ("ShowGameWon", 1.0f);
	}

	private void ShowGameWon(){
		soundManager.PlayFamilySound ();
		ShowAchNotification ("You won the game!!");
	}

	/// <summary>
	/// Each call toggles the label after 0.25 s. Starting from ShowAchNotification, it hides at
	/// 0.25, shows at 0.5, hides at 0.75, shows at 1.0, and on the fifth step at 1.25 resets the
	/// count and hides. msgLabel is shared with the low-energy blink.
	/// </summary>
	IEnumerator ShowLabel(bool show){
		yield return new WaitForSeconds (0.25f);
		msgLabel.gameObject.SetActive (show);

		achLabelShowCount++;
		if (achLabelShowCount >= 5) {
			achLabelShowCount = 0;
			msgLabel.gameObject.SetActive(false);
		} else {
			CallLabelAgain (!show);
		}		
	}

	void CallLabelAgain(bool show){
		StartCoroutine (ShowLabel (show));
	}

	void ShowAchNotification(string text){
		msgLabel.text = text;
		msgLabel.gameObject.SetActive (true);
		StartCoroutine (ShowLabel (false));		
	}

	/// <summary>
	/// When an interstitial is ready, a countdown of 5, 4, 3, 2, 1 runs one second per step, and
	/// the ad is shown when it reaches 0.
	/// </summary>
	void CheckForAds(){
		if (AdManager.IsInterstitialAvailable ()) {		
			adShowCounter = 5;			
			ShowAdLabel();
		}
	}

	void ShowAdLabel(){		
		adShowLabel.text = "Ad will be shown in\n" + adShowCounter + " seconds";
		if (!adShowLabel.gameObject.activeSelf) {
			adShowLabel.gameObject.SetActive(true);	
		}
				
		Invoke ("DecreaseCounter", 1.0f);
	}

	void DecreaseCounter(){
		adShowCounter--;
		if (adShowCounter > 0) {
			ShowAdLabel ();
		} else {
			AdManager.duringGamePlay = true;
			AdManager.ShowInterstial();
			adShowLabel.gameObject.SetActive(false);	
		}
	}

	/// <summary>
	/// The day group replaces the night group. The night family member stays visible only if it is
	/// unlocked, so unlocked members appear in both phases; ShowNightItems mirrors this.
	/// </summary>
	void ShowDayItems(){
		dayEnemyGroup.SetActive (true);
		nightEnemyGroup.SetActive (false);

		dayFamilyMember.gameObject.SetActive (true);
		if (!Controller.IsFamilyMemberUnlocked (nightFamilyMember.familyNumber)) {
			nightFamilyMember.gameObject.SetActive (false);		
		}
	}

	void ShowNightItems(){
		dayEnemyGroup.SetActive (false);
		nightEnemyGroup.SetActive (true);
		
		nightFamilyMember.gameObject.SetActive (true);
		if (!Controller.IsFamilyMemberUnlocked (dayFamilyMember.familyNumber)) {
			dayFamilyMember.gameObject.SetActive (false);		
		}
	}

	public void RefillEnergy(){
		staminaSlider.Refill ();
		soundManager.PlayEatSound ();
	}

	public void DayTime(){
		print ("day time");
		ShowDayItems ();
	}

	public void NightTime(){
		print ("night time");
		ShowNightItems ();
	}

	public void ResetJoystick(){		
		EasyJoystick moveJoystick = joystick.GetComponent<EasyJoystick>();				
		moveJoystick.ResetTouchIndex();
	}
}

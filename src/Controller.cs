/*
 * Keeps the game's settings and progress in one static class. Static fields hold per-run choices
 * such as the game type, battle type and adventure number, which reset when the program restarts;
 * kills, currency, upgrades and unlocks are read and written through KTPlayerPrefs. Init seeds the
 * saved values on first launch and starts AdManager once, so it should run before the menus read
 * anything. Game scripts such as Enemy report a death through UpdateCurrency, UpdateKills and
 * UnlockBoss, and the menus read the same keys back.
 */
using UnityEngine;

/// <summary>
/// Game settings and saved progress. Every saved value goes through KTPlayerPrefs under a plain key.
/// </summary>
public static class Controller {
	public static bool isProVersion = false;
	public static bool canPlayStartingAd = true;
	public static bool shouldSwitchToUpgrades = false;
	public static int adventureNumber = 1;
	public static int battleEnemyCount = 5;

	/// <summary>
	/// Each entry's count array pairs by position with its enemy type array, as Pond Side's 3 ducks
	/// and 2 rabbits show. Adventure n sits at index n - 1.
	/// </summary>
	static Constants.AdventuresData[] adventures = {
		new Constants.AdventuresData ("Rabbit Run", "Hunt 2 rabbits.", new int[] {2}, 100, new Constants.EnemyType[] {Constants.EnemyType.kEnemyRabbit}, Constants.ExtraType.kExtraNone, 0),
		new Constants.AdventuresData ("Pig Chase", "Hunt 3 pigs.", new int[] {3}, 150, new Constants.EnemyType[] {Constants.EnemyType.kEnemyPig}, Constants.ExtraType.kExtraNone, 0),
		new Constants.AdventuresData ("Pond Side", "Hunt 3 ducks and 2 rabbits.", new int[] {3, 2}, 200, new Constants.EnemyType[] {Constants.EnemyType.kEnemyDuck, Constants.EnemyType.kEnemyRabbit}, Constants.ExtraType.kExtraNone, 0),
		new Constants.AdventuresData ("Snake Pit", "Hunt 3 snakes.", new int[] {3}, 250, new Constants.EnemyType[] {Constants.EnemyType.kEnemySnake}, Constants.ExtraType.kExtraNone, 0),
		new Constants.AdventuresData ("Guard Dogs", "Hunt 2 dobermans with their mates.", new int[] {2}, 300, new Constants.EnemyType[] {Constants.EnemyType.kEnemyDoberman}, Constants.ExtraType.kExtraMate, 2),
		new Constants.AdventuresData ("Wild Horses", "Hunt 4 horses of any kind.", new int[] {4}, 350, new Constants.EnemyType[] {Constants.EnemyType.kEnemyHorse}, Constants.ExtraType.kExtraCount, 0),
		new Constants.AdventuresData ("Bat Cave", "Hunt 5 bats.", new int[] {5}, 400, new Constants.EnemyType[] {Constants.EnemyType.kEnemyBat}, Constants.ExtraType.kExtraNone, 0),
		new Constants.AdventuresData ("Wolf Pack", "Hunt 3 wolves and 2 dobermans.", new int[] {3, 2}, 450, new Constants.EnemyType[] {Constants.EnemyType.kEnemyWolf, Constants.EnemyType.kEnemyDoberman}, Constants.ExtraType.kExtraNone, 0),
		new Constants.AdventuresData ("Warthog Trail", "Hunt 2 pigs with a baby warthog.", new int[] {2}, 500, new Constants.EnemyType[] {Constants.EnemyType.kEnemyPig}, Constants.ExtraType.kExtraBabyWarthog, 2),
		new Constants.AdventuresData ("Bear Country", "Hunt 3 bears.", new int[] {3}, 600, new Constants.EnemyType[] {Constants.EnemyType.kEnemyBear}, Constants.ExtraType.kExtraNone, 0),
	};
	/// <summary>
	/// Static fields initialize in textual order, so this must stay below the table it measures.
	/// Here it is 10.
	/// </summary>
	public static int maxAdventures = adventures.Length;

	static Constants.GameType gameType = Constants.GameType.kGameTypeNormal;
	static Constants.EnemyType battleType = Constants.EnemyType.kEnemyNone;
	/// <summary>
	/// Keeps AdManager.Init to one call per run, however often Init is called.
	/// </summary>
	static bool isAdManagerStarted = false;

	public static void Init () {
		// First launch: adventure 1 opens and the upgrades start at one point each.
		if (KTPlayerPrefs.GetInt ("Launched") == 0) {
			KTPlayerPrefs.SetInt ("Launched", 1);
			UnlockAdventure (1);
			KTPlayerPrefs.SetInt ("StrengthPoints", 1);
			KTPlayerPrefs.SetInt ("SpeedPoints", 1);
			KTPlayerPrefs.SetInt ("StaminaPoints", 1);
			// The reward starts at 100 and grows by 50 with each UpdateRewardVideoValue: 100, 150,
			// 200.
			KTPlayerPrefs.SetInt ("RewardVideoValue", 100);
		}

		if (!isAdManagerStarted) {
			isAdManagerStarted = true;
			AdManager.Init ();
		}
	}

	/// <summary>
	/// Reads, adds and writes back. amount may be negative.
	/// </summary>
	static void Add (string key, int amount) {
		KTPlayerPrefs.SetInt (key, KTPlayerPrefs.GetInt (key) + amount);
	}

	#region upgrades
	static void AddUpgradePoint (string key) {
		// Points stop at 10: at 9 a call raises them to 10, and at 10 it does nothing and gives no
		// sign of it.
		if (KTPlayerPrefs.GetInt (key) < 10) {
			Add (key, 1);
		}
	}

	public static int GetStrengthPoints () { return KTPlayerPrefs.GetInt ("StrengthPoints"); }
	public static int GetSpeedPoints () { return KTPlayerPrefs.GetInt ("SpeedPoints"); }
	/// <summary>
	/// GetGameTime below builds on stamina: 1 point gives 70 seconds, and 10 points give 160.
	/// </summary>
	public static int GetStaminaPoints () { return KTPlayerPrefs.GetInt ("StaminaPoints"); }
	public static void UpdateStrength () { AddUpgradePoint ("StrengthPoints"); }
	public static void UpdateSpeed () { AddUpgradePoint ("SpeedPoints"); }
	public static void UpdateStamina () { AddUpgradePoint ("StaminaPoints"); }
	/// <summary>
	/// The price is 100 per point already held, so 3 strength points make the next upgrade cost
	/// 300.
	/// </summary>
	public static int GetStrengthUpgradePrice () { return 100 * GetStrengthPoints (); }
	public static int GetSpeedUpgradePrice () { return 100 * GetSpeedPoints (); }
	public static int GetStaminaUpgradePrice () { return 100 * GetStaminaPoints (); }

	/// <summary>
	/// Seconds the stamina bar lasts.
	/// </summary>
	public static int GetGameTime () { return 60 + 10 * GetStaminaPoints (); }
	#endregion

	#region currency
	public static int GetCurrency () { return KTPlayerPrefs.GetInt ("Currency"); }
	public static int GetTotalCurrency () { return KTPlayerPrefs.GetInt ("TotalCurrency"); }

	public static void UpdateCurrency (int amount) {
		Add ("Currency", amount);
		// Spending, passed as a negative amount, lowers only Currency. TotalCurrency counts
		// earnings and never falls.
		if (amount > 0) {
			Add ("TotalCurrency", amount);
		}
	}

	public static int GetRewardVideoValue () { return KTPlayerPrefs.GetInt ("RewardVideoValue"); }
	public static void UpdateRewardVideoValue () { Add ("RewardVideoValue", 50); }
	#endregion

	#region kills
	/// <summary>
	/// Enemies are counted by GameController.GetEnemyTypeNumber, 1 to 9.
	/// </summary>
	public static int GetKills (int enemyNumber) { return KTPlayerPrefs.GetInt ("Kills" + enemyNumber); }
	public static int GetTotalKills () { return KTPlayerPrefs.GetInt ("TotalKills"); }

	public static void UpdateKills (int enemyNumber) {
		// Each kill raises both its type's counter and the total.
		Add ("Kills" + enemyNumber, 1);
		Add ("TotalKills", 1);
	}
	#endregion

	#region adventures
	/// <summary>
	/// adventureNumber runs from 1 to maxAdventures; 0 or anything higher indexes outside the table
	/// and throws.
	/// </summary>
	public static Constants.AdventuresData GetAdventuresData () { return adventures [adventureNumber - 1]; }
	public static bool IsAdventureUnlocked (int number) { return KTPlayerPrefs.GetInt ("AdventureUnlocked" + number) == 1; }
	public static int GetLevelStars (int number) { return KTPlayerPrefs.GetInt ("AdventureStars" + number); }
	/// <summary>
	/// Overwrites the stored stars, so a lower score replaces a higher one unless the caller
	/// compares first.
	/// </summary>
	public static void SetAventureStars (int number, int stars) { KTPlayerPrefs.SetInt ("AdventureStars" + number, stars); }

	public static void UnlockAdventure (int number) {
		// Numbers past the last adventure are ignored, so unlocking the one after adventure 10
		// does nothing.
		if (number <= maxAdventures) {
			KTPlayerPrefs.SetInt ("AdventureUnlocked" + number, 1);
		}
	}
	#endregion

	#region family and bosses
	public static bool IsFamilyMemberUnlocked (int number) { return KTPlayerPrefs.GetInt ("FamilyMember" + number) == 1; }
	public static void UnlockFamilyMember (int number) { KTPlayerPrefs.SetInt ("FamilyMember" + number, 1); }
	/// <summary>
	/// Boss keys use the enum's integer value, for example Boss followed by the number of
	/// kEnemyBear.
	/// </summary>
	public static bool IsBossUnlocked (Constants.EnemyType type) { return KTPlayerPrefs.GetInt ("Boss" + (int)type) == 1; }
	public static void UnlockBoss (Constants.EnemyType type) { KTPlayerPrefs.SetInt ("Boss" + (int)type, 1); }
	public static bool IsSnakeBossUnlocked () { return IsBossUnlocked (Constants.EnemyType.kEnemySnake); }
	public static bool IsBatBossUnlocked () { return IsBossUnlocked (Constants.EnemyType.kEnemyBat); }
	public static bool IsBearBossUnlocked () { return IsBossUnlocked (Constants.EnemyType.kEnemyBear); }
	public static bool IsHorseBossUnlocked () { return IsBossUnlocked (Constants.EnemyType.kEnemyHorse); }
	public static bool IsWolfBossUnlocked () { return IsBossUnlocked (Constants.EnemyType.kEnemyWolf); }
	#endregion

	#region game state
	public static Constants.GameType GetGameType () { return gameType; }
	public static void SetGameType (Constants.GameType type) { gameType = type; }
	public static Constants.EnemyType GetBattleType () { return battleType; }
	public static void SetBattleType (Constants.EnemyType type) { battleType = type; }

	public static int GetGamePlayCount () { return KTPlayerPrefs.GetInt ("GamePlayCount"); }
	public static void UpdateGamePlayCount () { Add ("GamePlayCount", 1); }
	public static int GetRestartCount () { return KTPlayerPrefs.GetInt ("RestartCount"); }
	public static void UpdateRestartCount () { Add ("RestartCount", 1); }

	/// <summary>
	/// Index of the menu's live combination, 0 to 2.
	/// </summary>
	public static int GetCombinationValue () { return KTPlayerPrefs.GetInt ("CombinationValue"); }
	/// <summary>
	/// Cycles 0, 1, 2, then back to 0.
	/// </summary>
	public static void UpdateCombinationValue () { KTPlayerPrefs.SetInt ("CombinationValue", (GetCombinationValue () + 1) % 3); }
	#endregion
}

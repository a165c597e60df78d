/*
 * Each test makes a new Session, may seed saved progress through Controller, then passes a
 * platform name and typed commands to Run and checks the returned text. The commands click a
 * handler, wait a number of seconds, show one object or all labels, press a key, hold the
 * joystick, drag the mouse or send a message. Assertions read object lines such as "X active=True
 * position=(...)" and the indented component lines under them, using Session helpers to pick the
 * Nth listing of a name and parse its coordinates.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test a job of JOBS.md, each driving the start by its typed commands.</summary>
public class JobTests
{
    /// <summary>
    /// Most jobs that need a running game start it through this click.
    /// </summary>
    const string Wild = "click WildPlayClicked";

    [Fact]
    public void Job01_MenuOpensOnSavedProgress()
    {
        var s = new Session();
        // The first empty run comes before the Controller calls, and the second run in the same
        // session must show what those calls saved.
        s.Run("");
        Controller.UpdateCurrency(250);
        // Spending is a negative update: 250 earned then 50 spent is expected as AvailableCurrency
        // 200 while TotalCurrency stays 250.
        Controller.UpdateCurrency(-50);
        Controller.UpdateKills(4);
        Controller.UpdateRewardVideoValue();
        Controller.UpdateStrength();
        // Nine speed upgrades must hide SpeedPriceGroup and make Number_10 read 10, while the
        // single strength upgrade leaves Bar_2 lit, Bar_3 dark and the next price at 200.
        for (int i = 0; i < 9; i++)
            Controller.UpdateSpeed();
        Controller.UnlockAdventure(2);
        // Two stars on level 1 fill Star_1_2 but leave Star_1_3 as background; level 2 shows only
        // backgrounds, and level 3, still locked, keeps Lock_3 and lists no star.
        Controller.SetAventureStars(1, 2);
        string o = s.Run("", "show", "show Bar_2", "show Bar_3", "show SpeedPriceGroup");
        // Each label is matched with its newline, so "TotalKills: 1" cannot pass on a longer value
        // such as 10.
        foreach (string line in new[] { "TotalKills: 1", "AvailableCurrency: 200", "TotalCurrency: 250", "RewardVideo: 150", "KillCounter_4: 1",
            "KillCounter_1: 0", "StrengthPrice: 200", "Number_10: 10", "Star_1_2: Star 1", "Star_1_3: Star_Background 1", "Star_2_1: Star_Background 1", "Lock_3: Lock 1" })
            Assert.Contains(line + "\n", o);
        Assert.DoesNotContain("Lock_2:", o);
        Assert.DoesNotContain("Star_3_1:", o);
        Assert.Contains("Bar_2 active=True", o);
        Assert.Contains("Bar_3 active=False", o);
        Assert.Contains("SpeedPriceGroup active=False", o);
    }

    [Fact]
    public void Job02_MenusSlideInPairs()
    {
        // Each row holds the opening click, the back click, the panel and the x the main menu
        // slides to: 1000 for kills and upgrades, -1000 for the rest.
        var pairs = new[] { new[] { "KillsClicked", "KillsBackClicked", "KillsMenu", "1000" }, new[] { "UpgradesClicked", "UpgradesBackClicked", "UpgradesMenu", "1000" },
            new[] { "ShowAdventuresMenu", "AdventuresBackClicked", "AdventuresMenu", "-1000" }, new[] { "ShowBattlesMenu", "BattlesBackClicked", "BattlesMenu", "-1000" },
            new[] { "FamilyClicked", "FamilyBackClicked", "FamilyMenu", "-1000" }, new[] { "HowToPlayClicked", "HowToPlayBackClicked", "HowToPlayMenu", "-1000" },
            new[] { "BossPressed", "BossBackPressed", "BossMenu", "-1000" } };
        // Per pair the main menu is listed three times (0.2 s and 0.6 s after opening, 0.6 s after
        // back) and the panel twice, hence the indexes 3 * i to 3 * i + 2 and 0 and 1.
        string o = new Session().Run("", pairs.SelectMany(p => new[] { "click " + p[0], "wait 0.2", "show MainMenu", "wait 0.4", "show MainMenu", "show " + p[2],
            "click " + p[1], "wait 0.6", "show MainMenu", "show " + p[2] }).ToArray());
        string[] main = Session.Shown(o, "MainMenu");
        for (int i = 0; i < pairs.Length; i++)
        {
            float side = float.Parse(pairs[i][3]), panel = Session.Position(Session.Shown(o, pairs[i][2])[0])[0];
            // At 0.2 s the slide must be under way: for the kills pair the main menu's x lies
            // strictly between 10 and 990.
            Assert.InRange(Session.Position(main[3 * i])[0] / side, 0.01f, 0.99f);
            Assert.Equal(new[] { side, 0f, 0f }, new[] { Session.Position(main[3 * i + 1])[0], panel, Session.Position(main[3 * i + 2])[0] });
            // After the back click the panel leaves to the side opposite the main menu's, so
            // KillsMenu ends at -1000.
            Assert.Equal(-side, Session.Position(Session.Shown(o, pairs[i][2])[1])[0]);
        }
    }

    [Fact]
    public void Job03_FamilyMenuShowsUnlockedMembers()
    {
        var s = new Session();
        // Member 2 is unlocked before Run, so the menu must read it on start and keep member 1
        // hidden.
        Controller.UnlockFamilyMember(2);
        string o = s.Run("", "click FamilyClicked", "show FamilyMember_1", "show FamilyMember_2");
        Assert.Contains("FamilyMember_1 active=False", o);
        Assert.Contains("FamilyMember_2 active=True", o);
    }

    [Fact]
    public void Job04_BeatenBossesPlayTheirDeath()
    {
        var s = new Session();
        Controller.UnlockBoss(Constants.EnemyType.kEnemyBear);
        string o = s.Run("", "click BossPressed", "show BearBoss", "show SnakeBoss");
        // The Animation line must sit directly under the boss's object line, playing death for the
        // beaten bear and idle for the snake.
        Assert.Matches(@"BearBoss active[^\n]*\n  Animation: [^\n]*playing=death", o);
        Assert.Matches(@"SnakeBoss active[^\n]*\n  Animation: [^\n]*playing=idle", o);
    }

    [Fact]
    public void Job05_UpgradesCostMeatOrShowThePopup()
    {
        var s = new Session();
        // With 150 meat the strength upgrade costs 100, leaving 50 and raising the price to 200;
        // speed then cannot be paid and opens the popup, ending at strength 2, speed 1 and meat
        // 50.
        Controller.UpdateCurrency(150);
        string o = s.Run("", "click StrengthUpgradeClicked", "show", "show Bar_2", "click SpeedUpgradeClicked", "show PopupMessage", "click UpgradesPopupClicked", "show UpgradesPopup");
        foreach (string text in new[] { "[sound] upgrade", "AvailableCurrency: 50\n", "StrengthPrice: 200\n", "Bar_2 active=True",
            "text=Not enough meat\nunits to upgrade.\n\nWatch video to earn\nfree meat units.", "UpgradesPopup active=False" })
            Assert.Contains(text, o);
        Assert.Equal(new[] { 2, 1, 50 }, new[] { Controller.GetStrengthPoints(), Controller.GetSpeedPoints(), Controller.GetCurrency() });
    }

    [Fact]
    public void Job06_RewardedVideoPaysTheShownReward()
    {
        var s = new Session();
        // With no platform the video pays at once: meat goes from 0 to 100 and the next reward
        // shown is 150.
        string o = s.Run("", "click ShowRewardedVideo", "show");
        Assert.Contains("AvailableCurrency: 100\n", o);
        Assert.Contains("RewardVideo: 150\n", o);
    }

    [Fact]
    public void Job06_OnIPhoneTheAdPaysAndWithoutAVideoNothingDoes()
    {
        var s = new Session();
        // On IPhonePlayer the ad pays across the short waits, while on Android with no video the
        // popup appears and meat stays at 0.
        Assert.Contains("AvailableCurrency: 100\n", s.Run("IPhonePlayer", "wait 0.1", "click ShowRewardedVideo", "wait 0.1", "show"));
        string o = new Session().Run("Android", "click ShowRewardedVideo", "show");
        Assert.Contains("PopupMessage: Video not\navailable.", o);
        Assert.Contains("AvailableCurrency: 0\n", o);
    }

    [Fact]
    public void Job07_WildPlayLoadsTheGameAfterTheSlide()
    {
        var s = new Session();
        // At 0.4 s the game is not loaded, so showing GameController prints the missing-object
        // line; by 0.6 s it exists and the adventures panel is off, with one play counted.
        string o = s.Run("", Wild, "wait 0.4", "show GameController", "wait 0.2", "show GameController", "show AdventuresPanel");
        Assert.Contains("no object GameController", o);
        Assert.Contains("GameController active=True", o);
        Assert.Contains("AdventuresPanel active=False", o);
        Assert.Equal(1, Controller.GetGamePlayCount());
    }

    [Fact]
    public void Job08_LevelButtonsLoadUnlockedAdventures()
    {
        var s = new Session();
        // With adventures up to 3 unlocked, button 4 only logs that it is locked and leaves the
        // main menu at x 0, while button 3 loads adventure 3.
        Controller.UnlockAdventure(3);
        string o = s.Run("", "click LevelButton_4", "wait 0.6", "show MainMenu", "click LevelButton_3", "wait 0.6", "show AdventureTitle");
        Assert.Contains("still locked 4", o);
        Assert.Contains("MainMenu active=True position=(0.00", o);
        Assert.Contains("text=Adventure 3", o);
    }

    [Fact]
    public void Job09_BattleButtonsFightTheirEnemy()
    {
        var s = new Session();
        // Each battle runs 9.5 s, is listed, and Escape returns to the menu before the next
        // button, giving six generator listings and six battleStart sounds.
        string o = s.Run("", Enumerable.Range(1, 6).SelectMany(i => new[] { "click Battle" + i + "Clicked", "wait 9.5", "show EnemyGenerator", "key Escape", "wait 0.1" }).ToArray());
        string[] generators = Session.Fields(o, "EnemyGenerator");
        string[] names = { "Bat", "Bear", "Horse", "Snake", "Doberman", "Wolf" };
        for (int i = 0; i < 6; i++)
            Assert.Equal(new[] { names[i] + "(Clone)" }, Regex.Matches(generators[i].Split('[')[2], @"\w+\(Clone\)").Cast<Match>().Select(m => m.Value).Distinct());
        Assert.Equal(6, Regex.Matches(o, @"\[sound\] battleStart").Count);
    }

    [Fact]
    public void Job10_DeviceMenuShowsTheStartingAdOnceAndMoreGames()
    {
        // Showing a name that does not exist prints "no object MARK", used here to split the
        // output: before it, the first 1.5 s after an Android start, with exactly one
        // interstitial; after it, the More Games click.
        string[] parts = Regex.Split(new Session().Run("Android", "wait 1.5", "show MARK", "click MoreGamesClocked", "wait 0.1"), "no object MARK");
        Assert.Single(Regex.Matches(parts[0], "Heyzap interstitial shown"));
        Assert.Contains("Heyzap interstitial shown", parts[1]);
    }

    [Fact]
    public void Job11_EscapeGoesHomeFromTheGameAndQuitsTheMenu()
    {
        // Escape in the game must bring back the main menu, and Escape in the menu must quit
        // exactly once despite the second of waiting after it.
        string o = new Session().Run("", Wild, "wait 1.7", "key Escape", "wait 0.1", "show MainMenu", "key Escape", "wait 1");
        Assert.Contains("MainMenu active=True", o);
        Assert.Single(Regex.Matches(o, "Application.Quit"));
    }

    [Fact]
    public void Job12_MenuSceneryRunsAndShowsTheNextCombination()
    {
        var s = new Session();
        // The menu player starts at z 0 and the enemy at z 5, and both must have moved forward by
        // 0.8 s; SmoothFollow must be listed disabled first and enabled second, with the camera at
        // (0, 3, -8).
        string o = s.Run("", "wait 0.3", "show MenuPlayer", "wait 0.5", "show MenuPlayer", "show MenuEnemy", "show MenuCamera", "wait 3", "show MenuEnemy", "show MenuCamera", "show Combination_1");
        Assert.Equal(0f, Session.Position(Session.Shown(o, "MenuPlayer")[0])[2]);
        Assert.True(Session.Position(Session.Shown(o, "MenuPlayer")[1])[2] > 0f);
        Assert.Equal(5f, Session.Position(Session.Shown(o, "MenuEnemy")[0])[2]);
        Assert.True(Session.Position(Session.Shown(o, "MenuEnemy")[1])[2] > 5f);
        Assert.Equal(new[] { "SmoothFollow: enabled=False", "SmoothFollow: enabled=True" }, Regex.Matches(o, "SmoothFollow: enabled=\\w+").Cast<Match>().Select(m => m.Value));
        Assert.Contains("MenuCamera active=True position=(0.00, 3.00, -8.00)", o);
        Assert.Contains("Combination_1 active=True", o);
        // A second run in the same session must show the next combination.
        Assert.Contains("Combination_2 active=True", s.Run("", "show Combination_2"));
    }

    [Fact]
    public void Job13_WildStartHidesLoadingThenEnablesCameraAndRadar()
    {
        var s = new Session();
        // The loading panel is on at 1.4 s and off at 1.6 s; KTCamera is disabled at both and
        // enabled at 2.1 s.
        string o = s.Run("", Wild, "wait 1.4", "show LoadingPanel", "show MainCamera", "wait 0.2", "show LoadingPanel", "show Joystick", "show MainCamera", "wait 0.5", "show MainCamera", "show Player");
        Assert.Equal(new[] { "True", "False" }, Session.Active(o, "LoadingPanel"));
        Assert.Contains("Joystick active=True", o);
        Assert.Equal(new[] { "False", "False", "True" }, Regex.Matches(o, @"KTCamera: enabled=(\w+)").Cast<Match>().Select(m => m.Groups[1].Value));
        Assert.Contains("RadarSystem: enabled=True", o);
        Assert.Equal(1, Controller.GetGamePlayCount());
    }

    [Fact]
    public void Job13_BattleAdventureAndDeviceStarts()
    {
        var s = new Session();
        // A joystick push before AdventuresPlayClicked must leave the player at z 0, while the
        // same push after it moves the player past z 3.
        string o = s.Run("", "click Battle1Clicked", "wait 1.7", "key Escape", "wait 0.1", "click LevelButton_1", "wait 3", "show",
            "joystick 0 1 0.5", "show Player", "click AdventuresPlayClicked", "joystick 0 1 0.5", "show Player");
        Assert.Contains("[sound] battleStart", o);
        Assert.Contains("AdventureTitle: Adventure 1\nAdventureHeading: Rabbit Run\nAdventureDescription: Hunt 2 rabbits.\n", o);
        Assert.Equal(0f, Session.Position(Session.Shown(o, "Player")[0])[2]);
        Assert.True(Session.Position(Session.Shown(o, "Player")[1])[2] > 3f);
        // Although a battle and an adventure were both started, the play count must be 1.
        Assert.Equal(1, Controller.GetGamePlayCount());
        // On Android the wild start shows MessagePanel at 5 s and hides it by 6.2 s.
        o = new Session().Run("Android", Wild, "wait 5", "show MessagePanel", "wait 1.2", "show MessagePanel");
        Assert.Equal(new[] { "True", "False" }, Session.Active(o, "MessagePanel"));
    }

    [Fact]
    public void Job14_JoystickWalksRunsAndIdles()
    {
        // Holding 0.3 for 1 s must walk 3.2 to 3.5 units, and 0.8 for 1 s must add 6.5 to 7, about
        // twice as far; each release returns to idle, giving two idle states.
        string o = new Session().Run("", Wild, "wait 1.7", "joystick 0 0.3 1", "show Player", "joystick 0 0.8 1", "show Player");
        float walked = Session.Position(Session.Shown(o, "Player")[0])[2], ran = Session.Position(Session.Shown(o, "Player")[1])[2] - walked;
        Assert.InRange(walked, 3.2f, 3.5f);
        Assert.InRange(ran, 6.5f, 7f);
        Assert.Equal(2, Regex.Matches(o, "State=kPlayerIdle").Count);
    }

    [Fact]
    public void Job15_AttackKillsAnEnemyInReach()
    {
        var s = new Session();
        // One attack at 2 s must eat an enemy, raise the stamina fill above its earlier value and
        // credit 10 meat and one kill of type 5.
        string o = s.Run("", Wild, "wait 2", "show StaminaFill", "click AttackClicked", "show Currency", "show StaminaFill");
        float[] fills = Regex.Matches(o, @"fillAmount=([\d.]+)").Cast<Match>().Select(m => float.Parse(m.Groups[1].Value)).ToArray();
        Assert.True(fills[1] > fills[0]);
        Assert.Contains("[sound] eat", o);
        Assert.Contains("text=10\n", o);
        Assert.Equal(new[] { 10, 1, 1 }, new[] { Controller.GetCurrency(), Controller.GetKills(5), Controller.GetTotalKills() });
    }

    [Fact]
    public void Job16_PauseStopsTimeUntilResumed()
    {
        // The fill must not change over 2 paused seconds, and must change within 1 s after
        // resuming.
        string o = new Session().Run("", Wild, "wait 1.7", "click PauseClicked", "show StaminaFill", "wait 2", "show StaminaFill", "show PausePanel",
            "click ResumeClicked", "wait 1", "show StaminaFill", "show PausePanel");
        string[] fills = Regex.Matches(o, @"fillAmount=([\d.]+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(fills[0], fills[1]);
        Assert.NotEqual(fills[1], fills[2]);
        Assert.Equal(new[] { "True", "False" }, Session.Active(o, "PausePanel"));
    }

    [Fact]
    public void Job17_HomeAndRestartsWithAnAdOnEverySecondAndroidRestart()
    {
        Assert.Contains("MainMenu active=True", new Session().Run("", Wild, "wait 1.7", "click PauseClicked", "click HomeClicked", "wait 0.1", "show MainMenu"));
        var s = new Session();
        // Markers A and B split the Android output into start, first restart and second restart;
        // only the second restart may show an interstitial.
        string[] parts = Regex.Split(s.Run("Android", Wild, "wait 7", "show A", "click PauseClicked", "click RestartClicked", "wait 7", "show B",
            "click PauseClicked", "click RestartClicked", "wait 0.1"), "no object [AB]");
        Assert.DoesNotContain("Heyzap interstitial shown", parts[1]);
        Assert.Contains("Heyzap interstitial shown", parts[2]);
        Assert.Equal(2, Controller.GetRestartCount());
    }

    [Fact]
    public void Job18_UpgradesFromTheGameOpenTheUpgradesPanelAtOnce()
    {
        // From the in-game pause, Upgrades must place the panel at 0 and the main menu at 1000
        // within 0.02 s, with no slide.
        string o = new Session().Run("", Wild, "wait 1.7", "click PauseClicked", "click UpgradesClicked", "wait 0.02", "show UpgradesMenu", "show MainMenu");
        Assert.Contains("UpgradesMenu active=True position=(0.00, 0.00, 0.00)", o);
        Assert.Contains("MainMenu active=True position=(1000.00, 0.00, 0.00)", o);
    }

    [Fact]
    public void Job19_CameraFliesInSwitchesOrbitsFollowsAndTurns()
    {
        // The six camera listings come after the intro, after the switch, right after a drag of 5,
        // 3 s later, right after two attacks and 0.5 s after those.
        string o = new Session().Run("", "click LevelButton_1", "wait 8", "show MainCamera", "click CameraClicked", "wait 3", "show MainCamera",
            "click AdventuresPlayClicked", "mouse 5 0", "show MainCamera", "wait 3", "show MainCamera", "click AttackClicked", "click AttackClicked",
            "show MainCamera", "wait 0.5", "show MainCamera");
        string[] shown = Session.Shown(o, "MainCamera");
        Assert.StartsWith("MainCamera active=True position=(0.00, 3.00, -6.00) rotation=(15.00", shown[0]);
        Assert.StartsWith("MainCamera active=True position=(0.00, 10.00, -2.00) rotation=(75.00", shown[1]);
        // The drag must swing the camera past x -0.3, it must settle within 0.1 of 0 after 3 s,
        // and the attacks must move it over 0.5 in x within 0.5 s.
        Assert.True(Session.Position(shown[2])[0] < -0.3f);
        Assert.InRange(Session.Position(shown[3])[0], -0.1f, 0.1f);
        Assert.True(Session.Position(shown[5])[0] - Session.Position(shown[4])[0] > 0.5f);
        o = new Session().Run("", "click Battle2Clicked", "wait 40", "show Player", "show MainCamera");
        Assert.Contains("State=kPlayerDead", o);
        // 26.57 degrees is atan(3 / 6), the pitch from (0, 3, -6) down to a point at height 0 and
        // z 0.
        Assert.Contains("position=(0.00, 3.00, -6.00) rotation=(26.57", o);
    }

    [Fact]
    public void Job20_CallForHelp()
    {
        Assert.Contains("text=You don't have any Family yet", new Session().Run("", Wild, "wait 1.7", "click CallClicked", "show HelpLabel"));
        var s = new Session();
        Controller.UnlockFamilyMember(1);
        // The call is tried at night and by day, but the checks are unordered: they require a
        // hidden HelpLabel, the help text, an eat sound and one kill of type 5 within 3 s.
        string o = s.Run("", Wild, "wait 1.7", "send GameController NightTime", "click CallClicked", "show HelpLabel", "send GameController DayTime",
            "click CallClicked", "show HelpLabel", "wait 3");
        Assert.Contains("HelpLabel active=False", o);
        Assert.Contains("text=Help is on the Way", o);
        Assert.Contains("[sound] eat", o);
        Assert.Equal(1, Controller.GetKills(5));
    }

    [Fact]
    public void Job21_StaminaDrainsWarnsAndEmptyLosesTheBattle()
    {
        // After 5.5 s of battle 2 the fill must lie between 0.935 and 0.95; within 50 more seconds
        // the warning, the loss text and sound and the dead player must appear.
        string o = new Session().Run("", "click Battle2Clicked", "wait 5.5", "show StaminaFill", "wait 50", "show GameOverLabel", "show MsgLabel", "show Player");
        Assert.InRange(float.Parse(Regex.Match(o, @"fillAmount=([\d.]+)").Groups[1].Value), 0.935f, 0.95f);
        foreach (string text in new[] { "[sound] lowEnergy", "text=Energy Low,\nHunt Now!", "text=You Lost, Try Again", "[sound] lose", "State=kPlayerDead" })
            Assert.Contains(text, o);
    }

    [Fact]
    public void Job22_BattleIsWonAfterFiveKills()
    {
        // After 7 s the 40 rounds of half a second and one attack give 20 s of hunting, in which
        // the five winning kills must happen.
        string o = new Session().Run("", new[] { "click Battle1Clicked", "wait 7" }.Concat(Session.Repeat(40, "wait 0.5", "click AttackClicked"))
            .Concat(new[] { "show GameOverLabel", "show GameOverPanel" }).ToArray());
        Assert.Contains("text=You Won!", o);
        Assert.Contains("[sound] win", o);
        Assert.Contains("GameOverPanel active=True", o);
    }

    [Fact]
    public void Job23_AdventureCompletesOrFails()
    {
        var s = new Session();
        // Two attacks after play must complete adventure 1 with three stars and 120 meat, and the
        // next play click opens adventure 2.
        string o = s.Run("", "click LevelButton_1", "wait 1.2", "click AdventuresPlayClicked", "click AttackClicked", "click AttackClicked", "show",
            "click AdventuresPlayClicked", "wait 0.1", "show AdventureTitle");
        foreach (string text in new[] { "AdventureTitle: Adventure Complete", "AdventureStar_3: Star 1", "Currency: 120\n", "[sound] win", "text=Adventure 2" })
            Assert.Contains(text, o);
        // GetKills(5) minus 1 being 1 means two kills of type 5 were recorded.
        Assert.Equal(new[] { 120, 1, 3 }, new[] { Controller.GetCurrency(), Controller.GetKills(5) - 1, Controller.GetLevelStars(1) });
        Assert.True(Controller.IsAdventureUnlocked(2));
        // Left alone for 80 s, the same adventure must fail.
        o = new Session().Run("", "click LevelButton_1", "wait 1.2", "click AdventuresPlayClicked", "wait 80", "show AdventureTitle");
        Assert.Contains("text=Adventure Failed", o);
        Assert.Contains("[sound] lose", o);
    }

    [Fact]
    public void Job24_InGameAdCountsDownThenShows()
    {
        // At 30.8 s into adventure 1 on Android the label counts down from 5 seconds; in the 5 s
        // after the marker the interstitial must be shown and the label hidden.
        string[] parts = Regex.Split(new Session().Run("Android", "click LevelButton_1", "wait 30.8", "show AdShowLabel", "show MARK", "wait 5", "show AdShowLabel"), "no object MARK");
        Assert.Contains("AdShowLabel active=True", parts[0]);
        Assert.Contains("text=Ad will be shown in\n5 seconds", parts[0]);
        Assert.Contains("Heyzap interstitial shown", parts[1]);
        Assert.Contains("AdShowLabel active=False", parts[1]);
    }

    [Fact]
    public void Job25_FamilyAndBossAlerts()
    {
        var s = new Session();
        // Moving right for 2 s must reach a family member, announced and saved as unlocked.
        string o = s.Run("", Wild, "wait 1.7", "joystick 1 0 2", "show MsgLabel");
        Assert.Contains("text=You found a\nfamily member!!", o);
        Assert.Contains("[sound] family", o);
        Assert.True(Controller.IsFamilyMemberUnlocked(1));
        s = new Session();
        // With four bosses beaten, the run and twelve attacks must end with the boss sound, the
        // game-won text and the bear boss unlocked.
        foreach (var boss in new[] { Constants.EnemyType.kEnemySnake, Constants.EnemyType.kEnemyBat, Constants.EnemyType.kEnemyHorse, Constants.EnemyType.kEnemyWolf })
            Controller.UnlockBoss(boss);
        o = s.Run("", new[] { Wild, "wait 1.7", "joystick 0 0.8 1.6" }.Concat(Session.Repeat(12, "wait 0.3", "click AttackClicked"))
            .Concat(new[] { "show MsgLabel", "wait 1.5", "show MsgLabel" }).ToArray());
        Assert.Contains("[sound] boss", o);
        Assert.Contains("text=You won the game!!", o);
        Assert.True(Controller.IsBearBossUnlocked());
    }

    [Fact]
    public void Job26_DayAndNightSwapGroupsAndSounds()
    {
        // Night swaps in the night groups and sound; day swaps them back, and the day sound is
        // expected once background sound is turned on again after being off during the switch.
        string o = new Session().Run("", Wild, "wait 1.7", "send GameController NightTime", "show DayEnemies", "show NightEnemies", "show DayFamilyMember",
            "show NightFamilyMember", "send GameController PlayBackgroundSound false", "send GameController DayTime", "show DayEnemies", "show NightFamilyMember",
            "send GameController PlayBackgroundSound true");
        foreach (string text in new[] { "DayEnemies active=False", "NightEnemies active=True", "DayFamilyMember active=False", "NightFamilyMember active=True",
            "[sound] night", "DayEnemies active=True", "NightFamilyMember active=False", "[sound] day" })
            Assert.Contains(text, o);
    }

    [Fact]
    public void Job27_EnemyTriggerProvokesItsPlaceOnce()
    {
        // A 1.3 s walk at 0.3, about 4.2 to 4.5 units by the walking range above, must disable the
        // trigger's SphereCollider and leave the rabbit not idle while the bear stays idle.
        string o = new Session().Run("", Wild, "wait 1.7", "joystick 0 0.3 1.3", "show Rabbit", "show SmallEnemyTrigger", "show Bear");
        Assert.DoesNotMatch(@"Rabbit active[^\n]*\n[^\n]*state=kEnemyIdle", o);
        Assert.Contains("SphereCollider: enabled=False", o);
        Assert.Matches(@"Bear active[^\n]*\n[^\n]*state=kEnemyIdle", o);
    }

    [Fact]
    public void Job28_EnemyLeavingTheCameraIsRemoved()
    {
        // Battle 1 lists three bats at 40 s; making one bat's renderer invisible must leave two.
        string o = new Session().Run("", "click Battle1Clicked", "wait 40", "show EnemyGenerator", "send BatRenderer OnBecameInvisible", "show EnemyGenerator");
        Assert.Equal(new[] { 3, 2 }, Session.Fields(o, "EnemyGenerator").Select(l => Regex.Matches(l, @"Bat\(Clone\)").Count));
    }

    [Fact]
    public void Job29_GenerationFollowsTheModeAndStopsAtGameOver()
    {
        // The listing at 40 s must equal the one 5 s later, so nothing changes after game over,
        // and it holds three snakes.
        string o = new Session().Run("", "click Battle4Clicked", "wait 40", "show EnemyGenerator", "wait 5", "show EnemyGenerator");
        string[] generators = Session.Fields(o, "EnemyGenerator");
        Assert.Equal(generators[0], generators[1]);
        Assert.EndsWith("enemies=[Snake(Clone), Snake(Clone), Snake(Clone)]", generators[0]);
        var s = new Session();
        Controller.UnlockAdventure(5);
        // Adventure 5 must spawn dobermans with the mate extra, the first listed within 15 units
        // of the origin on x and z.
        o = s.Run("", "click LevelButton_5", "wait 12", "show EnemyGenerator", "show Doberman(Clone)");
        Assert.Contains("enemies=[Doberman(Clone), Doberman(Clone), Doberman(Clone)]", o);
        Assert.Contains("extra=kExtraMate", o);
        float[] spawned = Session.Position(Session.Shown(o, "Doberman(Clone)")[0]);
        Assert.True(System.Math.Abs(spawned[0]) <= 15f && System.Math.Abs(spawned[2]) <= 15f);
    }

    [Fact]
    public void Job30_MouseLookTurnsUnlessFIsHeld()
    {
        // A drag of (2, 1) must turn MouseLook to yaw 30 and pitch 345, that is -15; with F held
        // the same drag leaves it there, so the line appears twice.
        string o = new Session().Run("", "mouse 2 1", "show MouseLook", "mouse 2 1 F", "show MouseLook");
        Assert.Equal(2, Regex.Matches(o, @"MouseLook active=True position=\(0.00, 0.00, 0.00\) rotation=\(345.00, 30.00, 0.00\)").Count);
    }

    [Fact]
    public void Job31_AdHelperRequestsTheNextAds()
    {
        // Each hidden event must make AdHelper request exactly one new ad of the matching kind.
        string o = new Session().Run("", "send AdHelper onAppLovinEventReceived HIDDENINTER", "send AdHelper onAppLovinEventReceived HIDDENREWARDED");
        Assert.Contains("AppLovin interstitial requests: 1", o);
        Assert.Contains("AppLovin rewarded requests: 1", o);
    }
}

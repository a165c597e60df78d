/*
 * Checks the save format and the counting rules behind the jobs, some through Session.Run and
 * others by starting the program in-process with Program.Start and Program.Command and calling the
 * GameController directly. The test that changes the pro flag, platform and console writer
 * restores them in a finally block so later tests start from the defaults.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void KTPlayerPrefsStoresHashAndValueAndReadsBadEntriesAsZero()
    {
        new Session();
        KTPlayerPrefs.SetInt("Meat", 42);
        // A value is stored under the name's hash followed by the name, as the value, a dollar
        // sign and the value again; both hashes are computed in the same process, so they match.
        Assert.Equal("42$42", PlayerPrefs.GetString("Meat".GetHashCode() + "Meat"));
        Assert.Equal(42, KTPlayerPrefs.GetInt("Meat"));
        Assert.Equal(0, KTPlayerPrefs.GetInt("Missing"));
        PlayerPrefs.SetString("Bad".GetHashCode() + "Bad", "7$seven");
        PlayerPrefs.SetString("Bare".GetHashCode() + "Bare", "7");
        // A non-numeric part after the dollar sign, or no dollar sign at all, must read as 0
        // rather than throw.
        Assert.Equal(0, KTPlayerPrefs.GetInt("Bad"));
        Assert.Equal(0, KTPlayerPrefs.GetInt("Bare"));
    }

    /// <summary>Starts the adventure in-process and returns its GameController.</summary>
    static GameController Adventure(int number)
    {
        new Session();
        // Unlocking before Program.Start lets the level button load instead of reporting it
        // locked, and the 0.7 s wait runs the load before the controller is taken.
        Controller.UnlockAdventure(number);
        Program.Start(RuntimePlatform.LinuxPlayer);
        Program.Command("click LevelButton_" + number);
        Program.Command("wait 0.7");
        return GameController.SharedController();
    }

    /// <summary>
    /// Completion is read from the adventures panel title.
    /// </summary>
    static bool Completed(GameController game) { return game.adventuresPanel.titleLabel.text == "Adventure Complete"; }

    [Fact]
    public void AdventureCountsOnlyItsTargetsWithItsExtra()
    {
        GameController game = Adventure(5);
        // Adventure 5 counts only dobermans with the mate extra: a plain doberman and a wolf with
        // a mate add nothing, so one counted kill leaves it unfinished and the second completes
        // it.
        game.UpdateData(10, Constants.EnemyType.kEnemyDoberman, Constants.ExtraType.kExtraNone);
        game.UpdateData(10, Constants.EnemyType.kEnemyWolf, Constants.ExtraType.kExtraMate);
        game.UpdateData(10, Constants.EnemyType.kEnemyDoberman, Constants.ExtraType.kExtraMate);
        Assert.False(Completed(game));
        game.UpdateData(10, Constants.EnemyType.kEnemyDoberman, Constants.ExtraType.kExtraMate);
        Assert.True(Completed(game));
    }

    [Fact]
    public void AdventureWithExtraCountTakesAnyExtra()
    {
        GameController game = Adventure(6);
        // Extras 0 to 3 all count for adventure 6, so four horses with different extras complete
        // it.
        for (int i = 0; i < 4; i++)
            game.UpdateData(10, Constants.EnemyType.kEnemyHorse, (Constants.ExtraType)i);
        Assert.True(Completed(game));
    }

    [Fact]
    public void AdventureKillsPastATargetStayAtZero()
    {
        GameController game = Adventure(3);
        // Surplus rabbits must not count toward ducks: after three rabbits, two ducks leave it
        // unfinished and the third completes it.
        for (int i = 0; i < 3; i++)
            game.UpdateData(10, Constants.EnemyType.kEnemyRabbit);
        game.UpdateData(10, Constants.EnemyType.kEnemyDuck);
        game.UpdateData(10, Constants.EnemyType.kEnemyDuck);
        Assert.False(Completed(game));
        game.UpdateData(10, Constants.EnemyType.kEnemyDuck);
        Assert.True(Completed(game));
    }

    [Fact]
    public void GameOverShowsAnInterstitialOnEvenPlayCountsOnly()
    {
        // With 1 play counted before, the battle makes 2 and its game over must show an
        // interstitial; with 2 before it makes 3 and none may appear.
        for (int before = 1; before <= 2; before++)
        {
            var s = new Session();
            for (int i = 0; i < before; i++)
                Controller.UpdateGamePlayCount();
            string[] parts = Regex.Split(s.Run("Android", "wait 1", "click Battle2Clicked", "wait 1", "show MARK", "wait 40"), "no object MARK");
            Assert.Contains("[sound] lose", parts[1]);
            Assert.Equal(before == 1, parts[1].Contains("Heyzap interstitial shown"));
        }
    }

    [Fact]
    public void PaidVersionShowsNoAds()
    {
        new Session();
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Program is driven directly here, so its console output is captured to check the ad log.
        Console.SetOut(output);
        Controller.isProVersion = true;
        try
        {
            Application.platform = RuntimePlatform.Android;
            AdManager.Init();
            Program.Start(RuntimePlatform.Android);
            Program.Command("wait 1.5");
            Program.Command("click MoreGamesClocked");
            Program.Command("wait 0.1");
            Assert.False(AdManager.IsInterstitialAvailable());
        }
        finally
        {
            Controller.isProVersion = false;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Console.SetOut(console);
        }
        // The ad call is still logged, but no interstitial may be shown.
        Assert.Contains("Ad Show Interstial", output.ToString());
        Assert.DoesNotContain("interstitial shown", output.ToString());
    }

    [Fact]
    public void TwoDigitLevelButtonsLoadTheirOwnLevel()
    {
        var s = new Session();
        // Button 10 must be read as level 10, not 1: it stays locked until level 10 is unlocked,
        // then loads Adventure 10.
        Assert.Contains("still locked 10", s.Run("", "click LevelButton_10"));
        Controller.UnlockAdventure(10);
        Assert.Contains("text=Adventure 10", s.Run("", "click LevelButton_10", "wait 1.2", "show AdventureTitle"));
    }

    [Fact]
    public void PopupBlocksSlidesAndVideosUntilClosed()
    {
        // With no meat the strength upgrade opens the popup; while it is open, back leaves
        // UpgradesMenu at 0 and the video pays nothing, and after closing it back slides the menu
        // to -1000.
        string o = new Session().Run("", "click UpgradesClicked", "wait 0.6", "click StrengthUpgradeClicked", "click UpgradesBackClicked", "wait 0.6",
            "show UpgradesMenu", "click ShowRewardedVideo", "show AvailableCurrency", "click UpgradesPopupClicked", "click UpgradesBackClicked", "wait 0.6", "show UpgradesMenu");
        Assert.Equal(new[] { 0f, -1000f }, Array.ConvertAll(Session.Shown(o, "UpgradesMenu"), l => Session.Position(l)[0]));
        Assert.Contains("text=0\n", o);
    }

    [Fact]
    public void RestartedSceneHasItsOwnSharedController()
    {
        new Session();
        Program.Start(RuntimePlatform.LinuxPlayer);
        Program.Command("click WildPlayClicked");
        Program.Command("wait 1.7");
        GameController first = GameController.SharedController();
        Program.Command("click PauseClicked");
        Program.Command("click RestartClicked");
        Program.Command("wait 1.7");
        GameController second = GameController.SharedController();
        // The first scene's controller must compare equal to null after the restart, and
        // SharedController must give the new scene's component, whose label shows the 10 meat from
        // the next attack.
        Assert.True(first == null);
        Assert.Same(GameObject.Find("GameController").GetComponent<GameController>(), second);
        Program.Command("click AttackClicked");
        Assert.Equal("10", second.currencyLabel.text);
    }
}

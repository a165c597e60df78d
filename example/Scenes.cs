// The two scenes of the game as the start builds them: the objects, components and the fields
// the scripts read, with blank placeholder clips. Buttons are named after the method their
// onClick calls. Fields are set while the level loads, before Awake and OnEnable.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Builds a named object. The parent is set before the position, so x, y and z are local to the
    /// parent, or world coordinates when there is no parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        var g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Deactivates the object and returns it, so creating and hiding fit in one expression.
    /// </summary>
    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static UILabel Label(string name, GameObject parent)
    {
        // Each label gets its own child object named after it.
        return Obj(name, parent).AddComponent<UILabel>();
    }

    static UISprite Sprite(string name, GameObject parent, string spriteName)
    {
        UISprite sprite = Obj(name, parent).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>
    /// The object is named after the method unless a name is given, so the click command can reach
    /// it by that method name. Its UIButton's onClick holds one EventDelegate that calls method on
    /// target.
    /// </summary>
    static GameObject Button(string method, GameObject parent, MonoBehaviour target, string name = null)
    {
        GameObject g = Obj(name ?? method, parent);
        g.AddComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
        return g;
    }

    static void Buttons(GameObject parent, MonoBehaviour target, params string[] methods)
    {
        foreach (string method in methods)
            Button(method, parent, target);
    }

    /// <summary>
    /// A blank one-second clip under the given name.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip(name, 1f); }

    /// <summary>
    /// Adds an Animation holding an empty AnimationClip under each name, so scripts that play a
    /// clip by name find one.
    /// </summary>
    static Animation Animation(GameObject g, params string[] clips)
    {
        Animation animation = g.AddComponent<Animation>();
        foreach (string clip in clips)
            animation.AddClip(new AnimationClip(), clip);
        return animation;
    }

    static Transform Panel(string name, GameObject parent, float x)
    {
        // Panels differ only in their x offset, which places them off to one side of the main
        // menu.
        return Obj(name, parent, x).transform;
    }

    public static void Menu()
    {
        GameObject root = Obj("UI Root"), menuObject = Obj("Menu");
        Menu menu = menuObject.AddComponent<Menu>();
        // The Menu object also carries an AudioSource with the upgrade clip, plus the click
        // handler, which is given the Menu script.
        menuObject.AddComponent<AudioSource>().clip = Clip("upgrade");
        MenuClickHandler handler = menuObject.AddComponent<MenuClickHandler>();
        handler.menu = menu;
        // These values match the panel offsets below: kills and upgrades wait at x -1000, the
        // other panels at 1000, and MainMenu sits at 0.
        menu.XNegValue = -1000f;
        menu.XPosValue = 1000f;

        GameObject main = Obj("MainMenu", root);
        menu.mainMenuTransform = main.transform;
        menu.killsMenuTransform = Panel("KillsMenu", root, -1000f);
        menu.upgradesMenuTransform = Panel("UpgradesMenu", root, -1000f);
        menu.adventuresMenuTransform = Panel("AdventuresMenu", root, 1000f);
        menu.loadingMenuTransform = Panel("LoadingMenu", root, 1000f);
        menu.battlesMenuTransform = Panel("BattlesMenu", root, 1000f);
        menu.familyMenuTransform = Panel("FamilyMenu", root, 1000f);
        menu.howToPlayMenuTransform = Panel("HowToPlayMenu", root, 1000f);
        menu.bossTransform = Panel("BossMenu", root, 1000f);
        // These strings must equal the handler's method names exactly, since both the delegate and
        // the click command go by them.
        Buttons(main, handler, "WildPlayClicked", "FamilyClicked", "MoreGamesClocked", "KillsClicked", "UpgradesClicked",
            "ShowRewardedVideo", "HowToPlayClicked", "BossPressed");
        // These two buttons call the Menu script directly rather than the click handler.
        Buttons(main, menu, "ShowAdventuresMenu", "ShowBattlesMenu");
        menu.availableCurrencyLabel = Label("AvailableCurrency", main);
        menu.totalCurrencyLabel = Label("TotalCurrency", main);
        menu.rewardVideoLabel = Label("RewardVideo", main);

        GameObject kills = menu.killsMenuTransform.gameObject;
        menu.totalKillsLabel = Label("TotalKills", kills);
        // Nine counters, KillCounter_1 to KillCounter_9, one for each enemy number that
        // Controller.GetKills takes.
        menu.killCounterLabels = Enumerable.Range(1, 9).Select(i => Label("KillCounter_" + i, kills)).ToArray();
        Buttons(kills, handler, "KillsBackClicked");

        GameObject upgrades = menu.upgradesMenuTransform.gameObject;
        // Each group holds ten Bar objects, one for each upgrade point up to Controller's cap of
        // 10.
        menu.strengthBarGroup = Bars("StrengthBars", upgrades);
        menu.speedBarGroup = Bars("SpeedBars", upgrades);
        menu.staminaBarGroup = Bars("StaminaBars", upgrades);
        // Each price label sits inside its own group object, created inline as the label's parent.
        menu.strengthUpgradePriceLabel = Label("StrengthPrice", Obj("StrengthPriceGroup", upgrades));
        menu.speedUpgradePriceLabel = Label("SpeedPrice", Obj("SpeedPriceGroup", upgrades));
        menu.staminaUpgradePriceLabel = Label("StaminaPrice", Obj("StaminaPriceGroup", upgrades));
        Buttons(upgrades, handler, "StrengthUpgradeClicked", "SpeedUpgradeClicked", "StaminaUpgradeClicked", "UpgradesBackClicked");

        // The popup starts inactive. Its Popup script is given the label for its message.
        GameObject popup = Hidden(Obj("UpgradesPopup", root));
        menu.upgradesPopup = popup.AddComponent<Popup>();
        menu.upgradesPopup.messageLabel = Label("PopupMessage", popup);
        Buttons(popup, handler, "UpgradesPopupClicked");

        GameObject adventures = menu.adventuresMenuTransform.gameObject, levels = Obj("LevelButtons", adventures);
        menu.levelButtons = levels.transform;
        // Ten level buttons, one per entry in Controller's adventure table. All of them call
        // LevelButtonClicked and are told apart by name, LevelButton_1 to LevelButton_10. Each
        // carries a number label, a lock sprite and three star sprites named like Star_4_2.
        for (int n = 1; n <= 10; n++)
        {
            LevelButton level = Button("LevelButtonClicked", levels, handler, "LevelButton_" + n).AddComponent<LevelButton>();
            level.numberLabel = Label("Number_" + n, level.gameObject);
            level.lockSprite = Sprite("Lock_" + n, level.gameObject, "Lock");
            level.starSprites = Enumerable.Range(1, 3).Select(s => Sprite("Star_" + n + "_" + s, level.gameObject, "Star")).ToArray();
        }
        Buttons(adventures, handler, "AdventuresBackClicked");
        Buttons(menu.battlesMenuTransform.gameObject, handler, "Battle1Clicked", "Battle2Clicked", "Battle3Clicked",
            "Battle4Clicked", "Battle5Clicked", "Battle6Clicked", "BattlesBackClicked");
        Buttons(menu.howToPlayMenuTransform.gameObject, handler, "HowToPlayBackClicked");

        GameObject family = menu.familyMenuTransform.gameObject;
        // Two family member objects inside the family panel, handed to FamilyPanel.
        family.AddComponent<FamilyPanel>().familyMembers = new[] { Obj("FamilyMember_1", family), Obj("FamilyMember_2", family) };
        Buttons(family, handler, "FamilyBackClicked");

        GameObject bosses = menu.bossTransform.gameObject;
        BossScript boss = bosses.AddComponent<BossScript>();
        // Each of the five bosses has its own object with idle and death clips, and the name
        // fields below point every boss at those two clips.
        boss.snakeAnimation = Animation(Obj("SnakeBoss", bosses), "idle", "death");
        boss.batAnimation = Animation(Obj("BatBoss", bosses), "idle", "death");
        boss.bearAnimation = Animation(Obj("BearBoss", bosses), "idle", "death");
        boss.horseAnimation = Animation(Obj("HorseBoss", bosses), "idle", "death");
        boss.wolfAnimation = Animation(Obj("WolfBoss", bosses), "idle", "death");
        boss.snakeIdleAnim = boss.batIdleAnim = boss.bearIdleAnim = boss.horseIdleAnim = boss.wolfIdleAnim = "idle";
        boss.snakeDeathAnim = boss.batDeathAnim = boss.bearDeathAnim = boss.horseDeathAnim = boss.wolfDeathAnim = "death";
        Buttons(bosses, handler, "BossBackPressed");

        Obj("AdHelper").AddComponent<AdHelper>();
        GameObject live = Obj("LiveScene");
        // Three combinations start hidden. Controller keeps an index from 0 to 2 that cycles
        // through them.
        live.AddComponent<LiveSceneHandler>().liveCombinations =
            Enumerable.Range(1, 3).Select(i => Hidden(Obj("Combination_" + i, live))).ToArray();

        // The menu animals start five apart on z, with the enemy ahead of the player. Each gets
        // one hoMove waypoint further along z, 30 for the enemy and 25 for the player, keeping the
        // gap of five.
        GameObject enemy = Obj("MenuEnemy", null, 0f, 0f, 5f), player = Obj("MenuPlayer");
        Animation(enemy, "run");
        MenuEnemy menuEnemy = enemy.AddComponent<MenuEnemy>();
        menuEnemy.runAnimName = "run";
        enemy.AddComponent<hoMove>().waypoints = new[] { new Vector3(0f, 0f, 30f) };
        Animation(player, "run");
        MenuPlayer menuPlayer = player.AddComponent<MenuPlayer>();
        menuPlayer.runAnimName = "run";
        menuPlayer.enemy = menuEnemy;
        player.AddComponent<hoMove>().waypoints = new[] { new Vector3(0f, 0f, 25f) };

        // Tagged MainCamera, which is how Unity's Camera.main finds a camera. CameraMove gets its
        // target position and angles, and SmoothFollow starts disabled.
        GameObject camera = Obj("MenuCamera", null, 0f, 10f, -20f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        CameraMove cameraMove = camera.AddComponent<CameraMove>();
        cameraMove.targetPos = new Vector3(0f, 3f, -8f);
        cameraMove.targetAngles = new Vector3(10f, 0f, 0f);
        camera.AddComponent<SmoothFollow>().enabled = false;
        Obj("MouseLook").AddComponent<MouseLook>();
    }

    static Transform Bars(string name, GameObject parent)
    {
        GameObject group = Obj(name, parent);
        for (int i = 1; i <= 10; i++)
            Obj("Bar_" + i, group);
        return group.transform;
    }

    public static void Game()
    {
        // In the gameplay scene, GameController holds references to nearly everything built below,
        // and the HUD object carries the click handler that its buttons call.
        GameObject controllerObject = Obj("GameController");
        GameController controller = controllerObject.AddComponent<GameController>();
        GameObject hud = Obj("HUD");
        GameplayClickHandler clicks = hud.AddComponent<GameplayClickHandler>();
        // One assignment both adds the SoundManager and hands it to the controller.
        SoundManager sound = controller.soundManager = Obj("SoundManager").AddComponent<SoundManager>();
        sound.dayBackgroundClip = Clip("day");
        sound.nightBackgroundClip = Clip("night");
        sound.battleStartClip = Clip("battleStart");
        sound.winClip = Clip("win");
        sound.loseClip = Clip("lose");
        sound.familyClip = Clip("family");
        sound.bossClip = Clip("boss");
        sound.eatClip = Clip("eat");
        sound.lowEnergyClip = Clip("lowEnergy");
        // adShowTimeInSeconds is 30, and both terrain limits are 15.
        controller.adShowTimeInSeconds = 30f;
        controller.maxTerrainXPos = controller.maxTerrainZPos = 15f;

        GameObject player = Obj("Player");
        // Tagged Player. The controller keeps the player's KTPlayer, and the radar starts
        // disabled.
        player.tag = "Player";
        controller.player = player.AddComponent<KTPlayer>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<RadarSystem>().enabled = false;
        player.AddComponent<AudioSource>().clip = Clip("playerStart");
        // Both are children of the player, so their offsets are local: the camera target sits 1.5
        // above it, and the camera 6 above and 12 behind.
        GameObject target = Obj("CameraTarget", player, 0f, 1.5f, 0f), camera = Obj("MainCamera", player, 0f, 6f, -12f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        KTCamera ktCamera = camera.AddComponent<KTCamera>();
        // KTCamera starts disabled, with the same CameraTarget transform in both target fields.
        ktCamera.enabled = false;
        ktCamera.target = ktCamera.targetTransform = target.transform;
        ktCamera.speed = 3f;
        ktCamera.targetPos = new Vector3(0f, 3f, -6f);
        ktCamera.targetRotation = new Vector3(15f, 0f, 0f);
        ktCamera.topTargetPos = new Vector3(0f, 10f, -2f);
        ktCamera.topTargetRotation = new Vector3(75f, 0f, 0f);

        GameObject slider = Obj("StaminaSlider");
        controller.staminaSlider = slider.AddComponent<KTSlider>();
        controller.staminaSlider.fillSprite = Sprite("StaminaFill", slider, "Stamina");

        Buttons(hud, clicks, "AttackClicked", "PauseClicked", "CameraClicked", "CallClicked");
        controller.currencyLabel = Label("Currency", hud);
        controller.helpLabel = Label("HelpLabel", hud);
        controller.msgLabel = Label("MsgLabel", hud);
        controller.adShowLabel = Label("AdShowLabel", hud);
        // The help, message and ad labels are created visible and then hidden through their
        // objects.
        Hidden(controller.helpLabel.gameObject);
        Hidden(controller.msgLabel.gameObject);
        Hidden(controller.adShowLabel.gameObject);
        // Hidden returns the joystick object, so the EasyJoystick is added to it while it is
        // already inactive.
        controller.joystick = Hidden(Obj("Joystick", hud));
        controller.joystick.AddComponent<EasyJoystick>();
        // Among the HUD panels, only the loading panel starts active.
        controller.loadingPanel = Obj("LoadingPanel", hud);
        controller.messagePanel = Hidden(Obj("MessagePanel", hud));

        GameObject pause = controller.pausePanel = Hidden(Obj("PausePanel", hud));
        Buttons(pause, clicks, "ResumeClicked", "HomeClicked", "RestartClicked", "UpgradesClicked");
        // Named ShowMoreGames because no name is passed. The controller keeps the object.
        controller.pauseMoreGamesButton = Button("ShowMoreGames", pause, clicks);

        GameObject over = controller.gameOverPanel = Hidden(Obj("GameOverPanel", hud));
        controller.gameOverLabel = Label("GameOverLabel", over);
        controller.gameOverSpriteTransform = Obj("GameOverSprite", over).transform;
        controller.gameOverExtraItems = Obj("GameOverExtraItems", over);
        // The game over and adventures panels repeat the pause panel's HomeClicked and
        // RestartClicked names. Since those panels start hidden, click reaches whichever one is
        // active, or reports none.
        Buttons(over, clicks, "HomeClicked", "RestartClicked");

        GameObject panelObject = Hidden(Obj("AdventuresPanel", hud));
        AdventuresPanel panel = controller.adventuresPanel = panelObject.AddComponent<AdventuresPanel>();
        panel.titleLabel = Label("AdventureTitle", panelObject);
        panel.headingLabel = Label("AdventureHeading", panelObject);
        panel.descriptionLabel = Label("AdventureDescription", panelObject);
        panel.stars = Enumerable.Range(1, 3).Select(i => Sprite("AdventureStar_" + i, panelObject, "Star")).ToArray();
        // The adventures panel keeps the UIButton rather than the object, so each is read back
        // with GetComponent.
        panel.homeButton = Button("HomeClicked", panelObject, clicks).GetComponent<UIButton>();
        panel.restartButton = Button("RestartClicked", panelObject, clicks).GetComponent<UIButton>();
        panel.playButton = Button("AdventuresPlayClicked", panelObject, clicks).GetComponent<UIButton>();

        controller.terrain = Hidden(Obj("Terrain"));
        GameObject day = controller.dayEnemyGroup = Obj("DayEnemies");
        controller.nightEnemyGroup = Obj("NightEnemies");
        // The creator place sits at the origin of DayEnemies, with its two rabbits at x -2 and 2,
        // z 2, and its bear at z 14. NightEnemies stays empty.
        EnemyCreatorPlace place = Obj("CreatorPlace", day).AddComponent<EnemyCreatorPlace>();
        place.smallEnemies = new[] { Animal(Constants.EnemyType.kEnemyRabbit, day, -2f, 2f), Animal(Constants.EnemyType.kEnemyRabbit, day, 2f, 2f) };
        Enemy bear = place.bigEnemy = Animal(Constants.EnemyType.kEnemyBear, day, 0f, 14f);
        // The bear is a boss with 3 health, so three TakeDamage(1) calls kill it, and it pays 50
        // instead of Animal's 10.
        bear.isBoss = true;
        bear.health = 3;
        bear.value = 50;
        // Trigger spheres sit at z 5 and 10 of the place, one of the small-enemy type and one of
        // the big-enemy type.
        Trigger("SmallEnemyTrigger", place, Constants.EnemyTriggerType.kEnemyTriggerSmall, 5f);
        Trigger("BigEnemyTrigger", place, Constants.EnemyTriggerType.kEnemyTriggerBig, 10f);
        // Family members stand at x 6 and -6 with numbers 1 and 2, outside any group.
        controller.dayFamilyMember = Family("DayFamilyMember", 1, 6f);
        controller.nightFamilyMember = Family("NightFamilyMember", 2, -6f);

        EnemyGenerator generator = controller.enemyGenerator = Obj("EnemyGenerator").AddComponent<EnemyGenerator>();
        // One prefab per enemy number from 1 to 9, cast to EnemyType. Each is deactivated once all
        // of them are built.
        generator.prefabs = Enumerable.Range(1, 9).Select(i => Animal((Constants.EnemyType)i, generator.gameObject, 0f, 0f)).ToArray();
        foreach (Enemy prefab in generator.prefabs)
            prefab.gameObject.SetActive(false);
    }

    /// <summary>An enemy named after its type, with the renderer child that reports leaving the camera.</summary>
    static Enemy Animal(Constants.EnemyType type, GameObject parent, float x, float z)
    {
        // Drops the kEnemy prefix, so kEnemyRabbit gives Rabbit, with a child named
        // RabbitRenderer.
        string name = type.ToString().Substring("kEnemy".Length);
        Enemy enemy = Obj(name, parent, x, 0f, z).AddComponent<Enemy>();
        enemy.type = type;
        // Every animal pays 10 unless changed afterwards, as the bear is.
        enemy.value = 10;
        // The renderer child is told its Enemy through parent.
        Obj(name + "Renderer", enemy.gameObject).AddComponent<EnemyRenderer>().parent = enemy;
        return enemy;
    }

    static void Trigger(string name, EnemyCreatorPlace place, Constants.EnemyTriggerType type, float z)
    {
        // The trigger is a child of the place, so z is local to it. It links back to the place and
        // gets a trigger sphere of radius 1.5.
        EnemyTrigger trigger = Obj(name, place.gameObject, 0f, 0f, z).AddComponent<EnemyTrigger>();
        trigger.creatorPlace = place;
        trigger.type = type;
        SphereCollider sphere = trigger.gameObject.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = 1.5f;
    }

    static FamilyMember Family(string name, int number, float x)
    {
        FamilyMember member = Obj(name, null, x).AddComponent<FamilyMember>();
        member.familyNumber = number;
        // The same 1.5-radius trigger sphere as the enemy triggers.
        SphereCollider sphere = member.gameObject.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = 1.5f;
        return member;
    }
}

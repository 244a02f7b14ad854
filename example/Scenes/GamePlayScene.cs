// "GamePlay": the flight. The camera holds GamePlay; the plane, roads, obstacles, pickups and
// bosses are prefabs and scene objects; the UI holds the bars, pop-ups, alerts and the game-over
// canvas.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Textures("medal", 3) gives medal1, medal2 and medal3, so texture number n sits at index n -
    /// 1.
    /// </summary>
    static Texture[] Textures(string name, int count) => Enumerable.Range(1, count).Select(i => (Texture)Tex(name + i)).ToArray();

    static Material Mat(string name) => new Material { name = name };

    /// <summary>A prefab: built like a scene object, then kept out of the scene until copied.</summary>
    static Transform Prefab(GameObject go) => Engine.MakeAsset(go).transform;

    /// <summary>
    /// Every box collider is a trigger and the renderer takes the same size; Attributes is added
    /// only for a non-zero type, so road boxes carry none.
    /// </summary>
    static GameObject Box(string name, Transform parent, float x, float y, float z, Vector3 size, int type = 0, int damage = 0)
    {
        var go = Obj(name, parent, x, y, z);
        Add<BoxCollider>(go, c => { c.size = size; c.isTrigger = true; });
        Add<Renderer>(go, r => r.size = size);
        if (type != 0) Add<Attributes>(go, a => { a.type = type; a.itag = damage; });
        return go;
    }

    /// <summary>A row of obstacles: the root box gives the spacing; children are obstacles (damage) and coins.</summary>
    static Transform ObstacleRow(string name, int obstacleType, float coinX, params float[] obstacleX)
    {
        // The root holds the row's collider and no Attributes; only its children are obstacles and
        // coins.
        var row = Obj(name);
        Add<BoxCollider>(row, c => c.size = new Vector3(6, 4, 8));
        // Each listed x gets an obstacle of the given type with damage 10, at height 1.75, the
        // plane's starting height.
        foreach (float x in obstacleX)
            Box("Obstacle", row.transform, x, 1.75f, 0, new Vector3(1.2f, 1.2f, 1.2f), obstacleType, 10);
        // Three coins in the coin lane at z -3, 0 and 3.
        for (int i = 0; i < 3; i++)
            Box("Coin", row.transform, coinX, 1.75f, -3 + i * 3, new Vector3(0.5f, 0.5f, 0.5f), 2);
        return Prefab(row);
    }

    static Transform Pickup(string name, int type)
    {
        // Model and glow are children at the box's own position.
        var go = Box(name, null, 0, 15, -5, new Vector3(0.8f, 0.8f, 0.8f), type);
        Obj(name + "Model", go.transform, 0, 15, -5);
        Obj(name + "Glow", go.transform, 0, 15, -5);
        return Prefab(go);
    }

    static Transform Effect(string name) => Prefab(Add<ParticleSystem>(Obj(name)).gameObject);

    static Transform Shot(string name)
    {
        // Shots count as type 6 obstacles dealing 5, against the chopper's 15.
        var go = Box(name, null, 0, 0, 0, new Vector3(0.4f, 0.4f, 1), 6, 5);
        Add<iTweenPauseBehaviour>(go);
        return Prefab(go);
    }

    static void GamePlay()
    {
        Common();
        var camera = Obj("Main Camera", null, 0, 3, -6);
        Add<AudioSource>(camera);
        Add<Camera>(camera);
        // GamePlay lives on the camera; its fields are only filled near the end of this method,
        // once the objects they point to exist.
        var gamePlay = Add<GamePlay>(camera);

        var ui = Ui("GamePlayCanvas", 512, 384, 1024, 768);
        var health = Ui("HealthBar", 200, 730, 200, 20, ui.transform);
        // The two bars share AkBarUpdater and differ by number, 21 for health and 22 for fuel.
        Add<AkBarUpdater>(health, b => b.number = 21);
        Add<AkBarUpdater>(Ui("FuelBar", 200, 700, 200, 20, ui.transform), b => b.number = 22);
        var scoreBoard = Ui("Scoreboard", 512, 730, 200, 40, ui.transform);
        Add<AkFacebookScoreboard>(scoreBoard, s =>
        {
            // The profile picture, separator and score text are made as siblings under the canvas,
            // not children of the scoreboard.
            s.profilePic = Add<RawImage>(Ui("ProfilePic", 430, 730, 40, 40, ui.transform));
            s.seperaterLine = Ui("SeperaterLine", 512, 710, 200, 2, ui.transform).transform;
            s.scoreText = Label("Score", 540, 730, ui.transform).transform;
        });
        var popUp = Ui("PopUp", 512, 620, 300, 60, ui.transform);
        // The pop-up has a black backing at 75 percent opacity.
        Add<Image>(popUp, i => i.color = new Color(0, 0, 0, 0.75f));
        Add<AkPopUpManager>(popUp, p => p.messageText = Label("PopUpText", 512, 620, popUp.transform).transform);
        var alert = Ui("AlertText", 512, 500, 400, 100, ui.transform);
        Add<AkAlertText>(alert, a => a.textComponent = Add<Text>(alert));
        var power = Ui("PowerDisplay", 150, 600, 240, 60, ui.transform);
        Add<AkPowerDisplay>(power, p =>
        {
            p.powerIcon = Add<RawImage>(Ui("PowerIcon", 60, 600, 50, 50, power.transform));
            p.powerBar = Ui("PowerBar", 170, 590, 150, 12, power.transform).transform;
            p.powerText = Label("PowerText", 170, 615, power.transform).transform;
            p.powerIconTextures = Textures("powerIcon", 4);
        });
        Add<AkLowFuel>(Ui("LowFuel", 512, 660, 260, 50, ui.transform), l => l.itemNumber = 1);
        var bossBar = Ui("BossStrength", 512, 690, 300, 40, ui.transform);
        // AkLowFuel and the two AkBossItems are told apart by itemNumber: the boss strength bar is
        // 1 and the boss icon 2.
        Add<AkBossItems>(bossBar, b =>
        {
            b.itemNumber = 1;
            b.powerBar = Ui("BossStrengthBar", 512, 690, 280, 16, bossBar.transform).transform;
            b.powerText = Label("BossStrengthText", 512, 710, bossBar.transform, "Boss").transform;
        });
        Add<AkBossItems>(Ui("BossIcon", 60, 400, 80, 80, ui.transform), b => b.itemNumber = 2);
        Add<BoostScale>(Ui("BoostBar", 200, 670, 200, 12, ui.transform));

        // The black background and pause alert sit outside the canvas; Resume is inside the alert
        // and Pause on the canvas, and both buttons get the same two objects.
        var blackBg = Add<Image>(Ui("BlackBg", 512, 384, 1024, 768)).transform;
        var pauseAlert = Ui("PauseAlert", 512, 384, 400, 300).transform;
        Button<ButtonResponseResume>("Resume", 512, 360, r => { r.pauseAlert = pauseAlert; r.blackBg = blackBg; }, pauseAlert);
        Button<ButtonResponsePause>("Pause", 980, 730, p => { p.pauseAlert = pauseAlert; p.blackBg = blackBg; }, ui.transform, 60, 60);
        // Responders are told apart by number: 51 shoot, 16 continue, 15 buy gems, 12 play again,
        // 1 garage, 13 leaderboards, and both skip buttons share 14.
        Responder("Shoot", 51, 80, 80, ui.transform);

        var continueAlert = Ui("ContinueAlert", 512, 384, 500, 300);
        Responder("Continue", 16, 440, 330, continueAlert.transform);
        Responder("SkipContinue", 14, 600, 330, continueAlert.transform);
        Add<AkBarScaler>(Ui("ContinueTimer", 512, 280, 400, 16, continueAlert.transform), t => t.duration = 3);
        var gemsAlert = Ui("GemsBuyAlert", 512, 384, 500, 300);
        Responder("BuyGems", 15, 440, 330, gemsAlert.transform);
        Responder("SkipGems", 14, 600, 330, gemsAlert.transform);

        var gameOver = Ui("GameOverCanvas", 512, 384, 1024, 768);
        var bestScore = Ui("BestScore", 700, 560, 120, 60, gameOver.transform).transform;
        var bestScoreParticles = Add<ParticleSystem>(Obj("BestScoreParticles", gameOver.transform)).transform;
        // Slot 0 of the name array is empty, so n from 1 to 3 names CoinsStat, ScoreStat and
        // DistanceStat.
        for (int n = 1; n <= 3; n++)
        {
            // A fresh copy per pass, so each stat's callback sees its own number even if it runs
            // after the loop has moved on.
            int number = n;
            var stat = Label(new[] { "", "CoinsStat", "ScoreStat", "DistanceStat" }[n], 512, 640 - n * 60, gameOver.transform);
            // Each stat has its own splash effect but all three share the best-score object and
            // its particles.
            var splash = Add<ParticleSystem>(Obj(stat.name + "Splash", gameOver.transform)).transform;
            Add<AkGameOverStats>(stat.gameObject, s =>
            {
                s.number = number; s.splashEffect = splash;
                s.bestScore = bestScore; s.bestScoreParticles = bestScoreParticles;
                s.textSound = Clip("textSound"); s.textCompleteSound = Clip("textCompleteSound"); s.cameraShutter = Clip("cameraShutter");
            });
        }
        Responder("PlayAgain", 12, 360, 200, gameOver.transform);
        Responder("Garage", 1, 512, 200, gameOver.transform);
        Responder("GameOverLeaderboards", 13, 664, 200, gameOver.transform);

        // Laid out for 480x320 and scaled to the screen; the rows stack from the bottom left up to the background's height.
        var scrollview = GuiTexture("FacebookScrollview", 0, 0, 200, 320);
        Add<AudioSource>(scrollview.gameObject);
        Add<FacebookScrollingInterface>(scrollview.gameObject, f =>
        {
            f.background = GuiTexture("FacebookBackground", 0, 0, 200, 300, scrollview.transform);
            f.palletTexture = Tex("pallet"); f.palletTextureLogin = Tex("palletLogin"); f.palletTextureInvite = Tex("palletInvite");
            f.photoTexture = Tex("photo"); f.medalTextures = Textures("medal", 3); f.batchHitSound = Clip("batchHit");
        });
        ResponseAlert();

        var selected = Obj("Plane", null, 0, 1.75f, 0);
        Add<Rigidbody>(selected, r => r.drag = 10);
        Add<BoxCollider>(selected, c => c.size = new Vector3(1.5f, 0.6f, 1.5f));
        Add<iTweenPauseBehaviour>(selected);
        // Six models, all hidden; GamePlay_InitPlane receives them in order along with six shadow
        // textures.
        var models = Enumerable.Range(1, 6).Select(i => Obj("PlaneModel" + i, selected.transform, 0, 1.75f, 0)).ToArray();
        foreach (var model in models) model.active = false;
        // One material object goes to both GamePlay_InitPlane and the Shadow renderer, so a
        // texture set on it shows on the shadow.
        var shadowMaterial = Mat("playerShadow");
        Add<GamePlay_InitPlane>(selected, p =>
        {
            p.planesArray = models.Select(m => m.transform).ToArray();
            p.playerShadowMaterial = shadowMaterial; p.playerShadowTextures = Textures("playerShadow", 6);
        });
        Add<HelicopterMotion>(selected, h =>
        {
            h.impactSound = Clip("impact"); h.coinSound = Clip("coin"); h.fuelSound = Clip("fuel"); h.powerSound = Clip("power"); h.jetSound = Clip("jet");
            h.mainCamera = camera.transform;
            // Smoke points sit 0.6 either side of the plane, slightly behind it.
            h.smokeRight = Obj("SmokeRight", selected.transform, 0.6f, 1.75f, -0.5f).transform;
            h.smokeLeft = Obj("SmokeLeft", selected.transform, -0.6f, 1.75f, -0.5f).transform;
            h.coinParticleEffect = Effect("CoinEffect"); h.fuelParticleEffect = Effect("FuelEffect"); h.powerParticleEffect = Effect("PowerEffect");
            // HelicopterMotion reads the Joystick that Joysticks returns, the one on the pad.
            h.joystick = Joysticks(ui.transform);
        });
        var shadow = Obj("Shadow", null, 0, 0.05f, 0);
        Add<Renderer>(shadow, r => r.material = shadowMaterial);

        // The same tree material goes to GamePlay and to MaterialManager.
        var treeMaterial = Mat("tree");
        // Bullet and chopper are built as scene objects first and turned into prefabs further
        // down, after their other components are added.
        var bullet = Box("Bullet", null, 0, 15, -5, new Vector3(0.2f, 0.2f, 0.8f), 7);
        Add<Rigidbody>(bullet, r => r.isKinematic = true);
        // The chopper is a type 6 obstacle with damage 15, starting at z 100.
        var chopper = Box("Chopper", null, 0, 1.75f, 100, new Vector3(1.5f, 1, 1.5f), 6, 15);
        Add<MoveOpponent>(chopper, m => { m.minX = -2.2f; m.maxX = 2.2f; m.minZ = -30; m.maxZ = 120; m.minZVar = -40; m.maxZVar = -20; });
        Add<iTweenPauseBehaviour>(chopper);
        gamePlay.blastSound = Clip("blast"); gamePlay.impactSound = Clip("impact"); gamePlay.bgMusic = Clip("gameMusic");
        gamePlay.carEffect = Clip("engine"); gamePlay.boostSound = Clip("boost"); gamePlay.shootSound = Clip("shoot");
        gamePlay.airSounds = new[] { Clip("air1"), Clip("air2") };
        // The three road prefabs are plain boxes 220 long with no Attributes.
        gamePlay.roadPrefab1_1 = Prefab(Box("Road", null, 0, 0, 0, new Vector3(10, 0.1f, 220)));
        gamePlay.roadPrefab1_w1 = Prefab(Box("RoadToWater", null, 0, 0, 0, new Vector3(10, 0.1f, 220)));
        gamePlay.roadPrefab_wtr1 = Prefab(Box("Water", null, 0, 0, 0, new Vector3(10, 0.1f, 220)));
        gamePlay.roadMaterial_111 = Mat("road1"); gamePlay.roadMaterial_222 = Mat("road2"); gamePlay.roadMaterial_333 = Mat("road3");
        gamePlay.treeMaterial = treeMaterial; gamePlay.obstacleMaterial = Mat("obstacle"); gamePlay.waterMaterial = Mat("water");
        gamePlay.smallEnemyPlaneMaterial = Mat("smallEnemyPlane"); gamePlay.skyBoxMaterial = Mat("skyBox");
        gamePlay.roadTextures_1 = Textures("roadA", 4); gamePlay.roadTextures_2 = Textures("roadB", 4); gamePlay.treeTextures = Textures("tree", 4);
        gamePlay.obstacleTextures = Textures("obstacle", 4); gamePlay.waterTextures = Textures("water", 4); gamePlay.smallEnemyPlaneTextures = Textures("smallEnemyPlane", 4);
        gamePlay.blastEffectPrefab = Effect("BlastEffect");
        // Each gap row blocks two of the lanes -1.5, 0 and 1.5 and puts coins in the third:
        // GapRight has obstacles at -1.5 and 0 and coins at 1.5.
        gamePlay.oppVehiclePrefab = new[] { ObstacleRow("GapRight", 1, 1.5f, -1.5f, 0), ObstacleRow("GapLeft", 1, -1.5f, 0, 1.5f), ObstacleRow("GapMiddle", 1, 0, -1.5f, 1.5f) };
        // Special rows use type 6 and one obstacle, leaving the middle lane empty: SpecialGapRight
        // has an obstacle at -1.5 and coins at 1.5.
        gamePlay.oppSpecialVehiclePrefab = new[] { ObstacleRow("SpecialGapRight", 6, 1.5f, -1.5f), ObstacleRow("SpecialGapLeft", 6, -1.5f, 1.5f) };
        gamePlay.coinEffect = Effect("CoinBurst");
        gamePlay.bulletPrefab = Prefab(bullet);
        gamePlay.fuelPrefab = Pickup("Fuel", 5);
        gamePlay.chopperPrefab = Prefab(chopper);
        // All four power-ups are type 4 pickups that differ here only by name, while fuel is type
        // 5.
        gamePlay.powerIconsPrefab = new[] { Pickup("CoinMagnet", 4), Pickup("DoubleScore", 4), Pickup("Shield", 4), Pickup("Boost", 4) };
        // These arrays are created empty at fixed sizes: four power icons, ten bullets and five
        // fuel slots.
        gamePlay.powerIcons = new Transform[4];
        gamePlay.bullets = new Transform[10];
        gamePlay.fuelArray = new Transform[5];
        gamePlay.facebookScrollview = scrollview.transform;
        gamePlay.gameOverCanvas = gameOver.transform;
        gamePlay.gamePlayCanvas = ui.transform;
        gamePlay.continueAlert = continueAlert.transform;
        gamePlay.gemsBuyAlert = gemsAlert.transform;
        gamePlay.shadow = shadow.transform;
        gamePlay.powerCube = Obj("PowerCube", null, 0, 1.75f, 100).transform;
        // Bosses 1 to 4, each built inactive.
        gamePlay.bossesArray = Enumerable.Range(1, 4).Select(Boss).ToArray();

        Add<MaterialManager>(Obj("MaterialManager"), m =>
        {
            m.treeMaterial = treeMaterial; m.fireMaterial = Mat("fire"); m.transparentMaterial = new[] { Mat("transparent") };
        });
        // Facebook's buttons beside the friends' scores.
        Add<FacebookLogin>(GuiTexture("FacebookLogin", 300, 320, 100, 40).gameObject);
        Add<FacebookLogout>(GuiTexture("FacebookLogout", 420, 320, 100, 40).gameObject);
        Add<FacebookInvite>(GuiTexture("FacebookInvite", 540, 320, 100, 40).gameObject);
        // LocalFacebookManager gets an object of its own; it starts Facebook from Start and acts
        // on FacebookInterface's request flags each frame.
        Add<LocalFacebookManager>(Obj("LocalFacebookManager"));
    }

    /// <summary>Boss n: 1 fires rockets itself; 2 to 4 fire through FireStraight muzzles; 2 and 4 turn level towards the player.</summary>
    static Transform Boss(int number)
    {
        var boss = Obj("Boss" + number, null, 10, 2, 10);
        Add<BoxCollider>(boss, c => c.size = new Vector3(3, 2, 3));
        Add<Renderer>(boss, r => r.size = new Vector3(3, 2, 3));
        // The fire child starts at the boss's own position.
        var fire = Obj("Boss" + number + "Fire", boss.transform, 10, 2, 10);
        Add<BossManager>(boss, b =>
        {
            b.number = number; b.fireEffect = fire.transform;
            // Shot and Effect make a new prefab on every call, so each boss gets its own rocket,
            // blast and hit prefabs.
            b.rocketPrefab = Shot("Rocket"); b.blastEffect = Effect("BossBlast"); b.bulletHitEffect = Effect("BulletHit");
            b.bulletHit = Clip("bulletHit"); b.sparkHit = Clip("sparkHit"); b.shootSound = Clip("bossShoot");
            b.blastSound = Clip("bossBlast"); b.splashSound = Clip("splash");
        });
        if (number > 1)
        {
            // The muzzle sits 1 lower in z than the boss and the spark 0.5 lower than the muzzle.
            var muzzle = Obj("Boss" + number + "Gun", boss.transform, 10, 2, 9);
            var spark = Obj("Boss" + number + "Spark", muzzle.transform, 10, 2, 8.5f);
            // Each gun also gets its own BossBullet prefab.
            Add<FireStraight>(muzzle, f => { f.bulletPrefab = Shot("BossBullet"); f.spark = spark.transform; f.shootDelay = 1.2f; f.shootSound = Clip("gun"); });
            if (number % 2 == 0) Add<LookAtTartget_XZ>(boss);
        }
        // Returned inactive, so no boss shows until activated.
        boss.active = false;
        return boss.transform;
    }

    /// <summary>The joystick pads; the plane reads the first one's Joystick.</summary>
    static Joystick Joysticks(Transform parent)
    {
        // Pad and knob are GUI textures on the given parent; JoysticksManager holds both, while
        // the Joystick script goes on the pad.
        var pad = GuiTexture("JoystickPad", 800, 60, 160, 160, parent);
        var knob = GuiTexture("JoystickKnob", 850, 110, 60, 60, parent);
        Add<JoysticksManager>(Obj("JoysticksManager", parent), j => j.TextureArray = new[] { pad, knob });
        return Add<Joystick>(pad.gameObject);
    }
}

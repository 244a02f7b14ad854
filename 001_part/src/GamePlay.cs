/*
 * Runs one endless flying run: each unpaused frame, Update reads keyboard, tilt or joystick input
 * and builds a speed from a base velocity, a throttle ramp and a boost. It then scrolls two
 * leapfrogging road segments, the obstacle list, pooled bullets, fuel pickups and a power icon
 * toward the camera by that per-frame distance. updateLabels turns the same speed into distance,
 * fuel use and score. moveRoads runs a roadChangeFlag state machine that lays water roads,
 * launches the level's boss and later advances the level. Public statics such as isPaused,
 * gameOver, shootFlag, the inputs and score are readable and settable from other scripts, and
 * isPaused values 2, 4, 6 and -1 act as requests that Update turns into a continue or the stats
 * screen. Start must run first, because it builds the roads, pools and audio sources that Update
 * dereferences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Component = UnityEngine.Component;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GamePlay : MonoBehaviour
{
    public AudioClip blastSound;
    public AudioClip impactSound;

    public AudioClip[] airSounds;
    public AudioClip bgMusic;
    public AudioClip carEffect;

    public AudioClip boostSound;
    public AudioClip shootSound;

    /// <summary>
    /// Road segment prefabs swapped in by moveRoads: 1_1 is normal road, 1_w1 is laid once when
    /// roadChangeFlag is 1, and wtr1 is laid while the boss phase runs.
    /// </summary>
    public Transform roadPrefab1_1;
    public Transform roadPrefab1_w1;
    public Transform roadPrefab_wtr1;

    /// <summary>
    /// Shared materials whose textures are replaced per level from the texture arrays below, so
    /// every object using them changes look together.
    /// </summary>
    public Material roadMaterial_111;
    public Material roadMaterial_222;
    public Material roadMaterial_333;
    public Material treeMaterial;
    public Material obstacleMaterial;
    public Material waterMaterial;
    public Material smallEnemyPlaneMaterial;

    public Transform blastEffectPrefab;

    /// <summary>
    /// Indexed by currentLevel - 1, and currentLevel cycles 1 to 4, so each array needs at least
    /// four entries.
    /// </summary>
    public Texture[] roadTextures_1;
    public Texture[] roadTextures_2;
    public Texture[] treeTextures;
    public Texture[] obstacleTextures;
    public Texture[] waterTextures;
    public Texture[] smallEnemyPlaneTextures;

    /// <summary>
    /// Indexed by currentLevel - 1 in moveRoads; each entry must carry a BossManager component,
    /// which is fetched and told to launch.
    /// </summary>
    public Transform[] bossesArray;

    /// <summary>
    /// currentLevel wraps from 4 back to 1 and picks textures and bosses; actualCurrentLevel keeps
    /// climbing and drives difficulty (obstacle spacing, chopper gaps, next boss distance).
    /// </summary>
    int currentLevel;
    public int actualCurrentLevel;

    public Material skyBoxMaterial;
    /// <summary>
    /// Obstacle prefabs picked at random; each needs a collider, because spacing and despawning
    /// read collider.bounds.size.z.
    /// </summary>
    public Transform[] oppVehiclePrefab;
    public Transform[] oppSpecialVehiclePrefab;
    public Transform[] plrVehiclePrefab;
    public Transform coinEffect;
    public Transform bulletPrefab;
    public Transform fuelPrefab;
    public Transform chopperPrefab;
    /// <summary>
    /// powerIcons[i] is instantiated from powerIconsPrefab[i], so powerIcons must not be longer
    /// than powerIconsPrefab.
    /// </summary>
    public Transform[] powerIconsPrefab;
    public Transform[] powerIcons;
    /// <summary>
    /// Active obstacles in spawn order; prevObstacle is always the last one added, and new spawns
    /// are placed relative to it.
    /// </summary>
    public Array obstacles;
    public Transform tempObstacle;
    public GameObject obstaclesParent;

    /// <summary>
    /// Created empty in Awake; Update reads player.body on every unpaused frame (shadow, bullets,
    /// chopper), so body must be assigned before play starts.
    /// </summary>
    [NonSerialized]
    public static Vehicle player;

    public Transform facebookScrollview;
    public Transform gameOverCanvas;
    public Transform gamePlayCanvas;
    public Transform continueAlert;
    public Transform gemsBuyAlert;

    public Transform shadow;
    public Transform prevObstacle;
    /// <summary>
    /// Object pools: tag "0" marks a free item parked off-screen, tag "1" marks one in use; nothing
    /// is instantiated during play.
    /// </summary>
    public Transform[] bullets;
    public Transform[] fuelArray;
    public Transform prevBullet;
    AudioSource carSound;
    public AudioSource commonAudioSource;
    public AudioSource backgroundMusic;
    private float pitch;

    [NonSerialized]
    public static float deltaTimeBackUp = 0.025f;
    /// <summary>
    /// Two 220-unit road segments that swap places: whichever scrolls past z -220 is moved 220
    /// units ahead of the other.
    /// </summary>
    Transform road_111;
    Transform road_222;
    /// <summary>
    /// Set by moveRoads to the new road when the level advances; moveObstacles consumes it once to
    /// place the first obstacle of the new level, then clears it.
    /// </summary>
    Transform tempRoad;

    Transform[] treeItems;
    Transform[] farTreeItems;
    float[] trackX;
    int[] trackCount;

    /// <summary>
    /// Distance every scrolling object moves this frame: actualCurrSpeed scaled by deltaTime * 60,
    /// so at 60 fps it equals actualCurrSpeed and at 30 fps it is doubled.
    /// </summary>
    [NonSerialized]
    public static float currSpeed;
    /// <summary>
    /// Frame-rate independent speed; distance, fuel and score are all derived from it.
    /// </summary>
    float actualCurrSpeed;
    float printedSpeed;
    float plrSpeed;
    float xVel;
    int minZ = 125;

    /// <summary>
    /// With speedSelected fixed at 75, maxVelocity is 0.5625; responseVelocityMax sets the speed
    /// bands of the throttle ramp; fv is the camera field of view, kept between 45 and 65.
    /// </summary>
    float minVelocity;
    float maxVelocity;
    float responseVelocityMax;
    float fv;

    float speed;
    /// <summary>
    /// Boost reserve, starting at 90; it drains while the throttle is held and is copied to
    /// BoostScale.percentage each frame.
    /// </summary>
    float boostPercentage;
    public float boostSpeed;

    float accel;
    float decel;
    float targetRotationX;
    float targetRotationZ;

    float horSpeedMultiplier;
    float actualHorSpeedMultiplier;

    /// <summary>
    /// Last frame's rideFlag, used to detect the moment the throttle is first pressed.
    /// </summary>
    int prevInput;

    int tempInt;
    [NonSerialized]
    public static float distance;
    public int distanceInMiles;
    /// <summary>
    /// Latch so the "N Miles" pop-up fires once per multiple of 5 instead of every frame that the
    /// miles value stays there.
    /// </summary>
    int distancePopUpFlag;
    /// <summary>
    /// Mile count that starts the boss phase; 500000 is a sentinel meaning the boss phase is
    /// running, which switches obstacle and chopper spawning.
    /// </summary>
    int bossDistance;

    /// <summary>
    /// fuel and health are percentages of currentFuel/fullFuel and currentHealth/fullHealth,
    /// recomputed whenever the current values change.
    /// </summary>
    public float fuel;
    public float health;
    public float currentHealth;
    public float fullHealth;
    public float currentFuel;
    public float fullFuel;
    float highDistance;
    /// <summary>
    /// Road state: 0 normal, 1 boss due, 2 first water road laid and boss launched, 3 water roads
    /// cycling, 4 boss over so normal roads return, 5 finishing the switch back to 0.
    /// </summary>
    public int roadChangeFlag;
    int currentHighScore;
    [NonSerialized]
    public static int isHighscoreFlag;
    [NonSerialized]
    public static float score;
    public float scoreMultiplier;

    float boostValue;

    AKButton button;
    Vector2 lastMouseDownPosition;
    [NonSerialized]
    public static int gameOver;
    [NonSerialized]
    public static int isPaused;
    int rideFlag;

    int treeNumber;
    /// <summary>
    /// 1 while the Jump button is held, which fires bullets one after another.
    /// </summary>
    [NonSerialized]
    public static int shootFlag;
    [NonSerialized]
    public static float inputVertical;
    [NonSerialized]
    public static float inputHorizontal;
    /// <summary>
    /// Read as a per-frame steering step when steeringControl is 2; positive steers right, negative
    /// left, zero lets the steering ease back to centre.
    /// </summary>
    [NonSerialized]
    public static float accelX;

    /// <summary>
    /// steeringControl 1 uses device tilt and 2 uses accelX steps; accelerationControl 2 throttles
    /// automatically when there is no vertical input.
    /// </summary>
    int steeringControl;
    int accelerationControl;

    public int music;

    public float inputX;

    public int isRotationTweening;

    int closeOvertakeCount;
    int yourScore;
    int totalDistance;
    int closeOvertakes;
    int keepAbove100KMH;
    int oppositeDirection;
    int totalCash;

    int selectedVehicle;
    int selectedColour;
    int selectedTyre;

    /// <summary>
    /// totalseconds holds the last whole second seen, so closeOvertakeDelay goes up by exactly one
    /// per elapsed second.
    /// </summary>
    int totalseconds;
    int closeOvertakeDelay;

    int recentOvertakes;

    float speedSelected;
    float handlingSelected;
    float breakSelected;
    int keysPack;
    int dragonFlag;
    /// <summary>
    /// Gem cost of the next paid continue; it doubles after each one (1, 2, 4, 8...).
    /// </summary>
    [NonSerialized]
    public static int gemsToContinue;
    /// <summary>
    /// Slot 0 of both arrays is unused: Start fills gem counts at 1 to 6 and prices at 1 to 4.
    /// </summary>
    [NonSerialized]
    public static int[] availablePacks;
    int[] packsPrices;
    public bool MobileControls;
    [NonSerialized]
    public static GamePlay @delegate;

    public int coinsCollected;
    public int powersCollected;
    public int bossesDefeated;
    public int saveMeUsed;

    /// <summary>
    /// Drop times are whole seconds of Time.time; the gaps are seconds added after each drop.
    /// </summary>
    public int chopperDroppingTime;
    public int chopperDroppingGap;
    public int fuelDroppingTime;
    public int fuelDroppingGap;
    public int fuelDroppedFlag;
    public int powerDroppingTime;
    public int powerDroppingGap;
    public int fuelCollectedAmount;
    public Transform powerCube;

    /// <summary>
    /// 0 means no power; power 2 doubles score gain and power 4 fixes a boost and stops fuel drain;
    /// powerEndTime is in milliseconds of Time.time.
    /// </summary>
    public int currentPower;

    int instructionNumber;
    int instructionTime;
    Transform tempPower;
    Transform prevPower;
    public int powerEndTime;
    /// <summary>
    /// Slots 1 to 5 are filled from upgrade levels in Start; slot 0 stays 0.
    /// </summary>
    public int[] powerDuration;

    public virtual void Awake()
    {
        MusicPlayingScipt.targetMusicFlag = "game";
        // Other scripts reach this instance through the static @delegate, and managePowers reads
        // powerCube through it as well.
        @delegate = this;
        player = new Vehicle();
        coinsCollected = 0;
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
    public virtual void Start()
    {
        // End-of-run and continue UI start hidden; displayContinueOptions and displayStats show
        // them later.
        facebookScrollview.active = false;
        gameOverCanvas.active = false;
        continueAlert.active = false;
        gemsBuyAlert.active = false;
        // Per-plane keys are built from the plane number, e.g. plane 3 reads "selectedColour3" and
        // "selectedTyre3".
        selectedVehicle = PlayerPrefs.GetInt("selectedPlane", 1);
        selectedColour = PlayerPrefs.GetInt(string.Format("selectedColour{0:F0}", selectedVehicle), 1);
        selectedTyre = PlayerPrefs.GetInt(string.Format("selectedTyre{0:F0}", selectedVehicle), 1);
        // Fixed at 75 for every plane, so maxVelocity always works out to 0.75 * 75 / 100 =
        // 0.5625.
        speedSelected = 75;
        handlingSelected = PlayerPrefs.GetInt(string.Format("handlingPercent{0:F0}", selectedVehicle));
        breakSelected = PlayerPrefs.GetInt(string.Format("breakPercent{0:F0}", selectedVehicle));
        steeringControl = PlayerPrefs.GetInt("option1");
        accelerationControl = PlayerPrefs.GetInt("option2");
        
        
        PlayerPrefs.SetInt("gamesPlayed", PlayerPrefs.GetInt("gamesPlayed") + 1);
        
        if (PlayerPrefs.GetInt("controlsInstruction", 0) == 0)
        {
            instructionNumber = 1;
        }
        
        // First control tutorial is due about 3 seconds in; Update then sets instructionTime to
        // 500000 so it does not fire again until continueTheGame schedules the next one.
        instructionTime = UnityBuiltins.parseInt(Time.time) + 3;
        isPaused = 0;
        // The first paid continue costs 1 gem.
        gemsToContinue = 1;
        currentLevel = 1;
        actualCurrentLevel = currentLevel;
        dragonFlag = 0;
        BossManager.strength = 0;
        shootFlag = 0;
        roadMaterial_111.mainTexture = roadTextures_1[currentLevel - 1];
        roadMaterial_222.mainTexture = roadTextures_2[currentLevel - 1];
        roadMaterial_333.mainTexture = roadTextures_1[currentLevel - 1];
        waterMaterial.mainTexture = waterTextures[currentLevel - 1];
        smallEnemyPlaneMaterial.mainTexture = smallEnemyPlaneTextures[currentLevel - 1];
        treeMaterial.mainTexture = treeTextures[currentLevel - 1];
        obstacleMaterial.mainTexture = obstacleTextures[currentLevel - 1];
        FacebookInterface.isPlaying = 1;
        currentHighScore = PlayerPrefs.GetInt("playerScore");
        isHighscoreFlag = 0;
        // First power drop at +22 s, first fuel drop at +42 s, first chopper at +20 s;
        // fuelDroppedFlag 1 means no fuel drop is pending yet.
        powerDroppingTime = UnityBuiltins.parseInt(Time.time) + 22;
        currentPower = 0;
        fuelDroppingGap = 20;
        fuelDroppingTime = UnityBuiltins.parseInt(Time.time) + 42;
        fuelDroppedFlag = 1;
        chopperDroppingTime = UnityBuiltins.parseInt(Time.time) + 20;
        // The first boss phase starts after 16 miles, or after 11 if a control tutorial lowers it
        // in time.
        bossDistance = 16;
        trackX = new float[10];
        trackX = new float[5];
        trackCount = new int[5];
        // Gem pack contents and prices are filled here for other scripts to read.
        availablePacks = new int[10];
        packsPrices = new int[10];
        availablePacks[1] = 25;
        availablePacks[2] = 75;
        availablePacks[3] = 135;
        availablePacks[4] = 240;
        availablePacks[5] = 175;
        availablePacks[6] = 270;
        packsPrices[1] = 99;
        packsPrices[2] = 199;
        packsPrices[3] = 299;
        packsPrices[4] = 399;
        fv = 45;
        trackX[1] = -3.5f;
        trackX[2] = -1;
        trackX[3] = 1;
        trackX[4] = 3.5f;
        speed = 0;
        score = 0;
        FacebookInterface.currentScore = 0;
        minVelocity = 0.15f;
        // accel = 0.5625 / 2400, about 0.000234, which is the step size of the throttle ramp in
        // Update.
        maxVelocity = (0.75f * speedSelected) / 100;
        responseVelocityMax = 0.3375f;
        boostPercentage = 90;
        accel = maxVelocity / 2400f;
        // Braking multiplies speed by 1 - decel / 3000 each frame; e.g. breakSelected 35 gives
        // decel 50, a 1.67% cut per frame.
        decel = breakSelected + 15;
        boostValue = 0.0005f;
        horSpeedMultiplier = 0.9f;
        actualHorSpeedMultiplier = horSpeedMultiplier;
        gameOver = 0;
        distance = 0;
        fullFuel = PlayerPrefs.GetInt("fuelPercent" + PlayerPrefs.GetInt("selectedPlane"));
        currentFuel = fullFuel;
        fuel = 100;
        fullHealth = PlayerPrefs.GetInt("strengthPercent" + PlayerPrefs.GetInt("selectedPlane"));
        currentHealth = fullHealth;
        // Both start at 100 because current equals full.
        health = (currentHealth / fullHealth) * 100;
        fuel = (currentFuel / fullFuel) * 100;
        scoreMultiplier = 1;
        powerDuration = new int[10];
        // Power durations are 10 + 3 per upgrade level, e.g. level 2 gives 16.
        int i = 1;
        while (i <= 5)
        {
            powerDuration[i] = 10 + PlayerPrefs.GetInt("powerLevel_" + i) * 3;
            i++;
        }
        
        // Power drops come 30 - 3 per level-5 upgrade seconds apart, e.g. level 2 gives 24.
        powerDroppingGap = 30 - PlayerPrefs.GetInt("powerLevel_" + 5) * 3;

        fuelCollectedAmount = 4 + PlayerPrefs.GetInt("powerLevel_" + 6);

        // Roads start at z 2 and z 222, one segment length apart; they are instantiated at a fixed
        // spot and then positioned.
        road_111 = (Transform)Instantiate(roadPrefab1_1, new Vector3(0, 0, 2), Quaternion.identity);
        road_111.position = new Vector3(0, 0, 2);
        road_222 = (Transform)Instantiate(roadPrefab1_1, new Vector3(0, 0, 2), Quaternion.identity);
        road_222.position = new Vector3(road_111.position.x, road_111.position.y, road_111.position.z + 220);
        // Five starting obstacles: the first at z 10, each next at the previous z plus its
        // collider depth plus 15, e.g. depth 4 gives 10, 29, 48, 67, 86.
        obstaclesParent = new GameObject("Obstacles");
        obstacles = new Array();
        i = 0;
        while (i < 5)
        {
            obstacles[i] = Instantiate(
                oppVehiclePrefab[UnityEngine.Random.Range(0, oppVehiclePrefab.Length)],
                new Vector3(0, 0, -500), Quaternion.identity);
            tempObstacle = (Transform)obstacles[i];
            tempObstacle.position = new Vector3(0, road_111.position.y,
                i != 0
                    ? prevObstacle.position.z + prevObstacle.collider.bounds.size.z + 15
                    : 10);
            tempObstacle.transform.parent = obstaclesParent.transform;
            tempObstacle.tag = "1";
            prevObstacle = tempObstacle;
            i++;
        }
        GameObject parent = new GameObject("Bullets");
        GameObject parentfuel = new GameObject("Fuels");
        i = 0;
        // Pools are filled at (0, 15, -5), out of play, and tagged free; pool sizes come from the
        // inspector-set array lengths.
        while (i < bullets.Length)
        {
            bullets[i] = (Transform)Instantiate(bulletPrefab, new Vector3(0, 15, -5), Quaternion.identity);
            bullets[i].transform.parent = parent.transform;
            bullets[i].tag = "0";
            i++;
        }
        i = 0;
        while (i < fuelArray.Length)
        {
            fuelArray[i] = (Transform)Instantiate(fuelPrefab, new Vector3(0, 15, -5), Quaternion.identity);
            fuelArray[i].transform.parent = parentfuel.transform;
            fuelArray[i].tag = "0";
            i++;
        }
        i = 0;
        while (i < powerIcons.Length)
        {
            powerIcons[i] = (Transform)Instantiate(powerIconsPrefab[i], new Vector3(0, 15, -5), Quaternion.identity);
            powerIcons[i].tag = "0";
            i++;
        }
        skyBoxMaterial.mainTextureOffset = new Vector2(UnityEngine.Random.Range(0, 1f), skyBoxMaterial.mainTextureOffset.y);
        // Effects are muted unless the "effects" preference is 1; prevVol keeps that volume so
        // commonAudioSource matches it.
        audio.volume = 1;
        if (PlayerPrefs.GetInt("effects") != 1)
        {
            audio.volume = 0;
        }

        float prevVol = audio.volume;

        // The looping engine sound plays at half the effects volume.
        carSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        carSound.loop = true;
        carSound.rolloffMode = AudioRolloffMode.Linear;
        carSound.playOnAwake = true;
        carSound.clip = carEffect;
        carSound.volume = audio.volume * 0.5f;
        carSound.pitch = 1;
        if (!carSound.isPlaying)
            carSound.Play();
        commonAudioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        commonAudioSource.loop = false;
        commonAudioSource.rolloffMode = AudioRolloffMode.Linear;
        commonAudioSource.playOnAwake = true;
        commonAudioSource.volume = prevVol;
        commonAudioSource.pitch = 1;
        // Background music uses a fixed 0.5 volume, independent of the effects setting, and plays
        // only when the "music" preference is 1.
        backgroundMusic = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        backgroundMusic.loop = true;
        backgroundMusic.playOnAwake = true;
        backgroundMusic.clip = bgMusic;
        backgroundMusic.rolloffMode = AudioRolloffMode.Linear;
        backgroundMusic.volume = 0.5f;
        backgroundMusic.priority = 100;
        backgroundMusic.pitch = 1;
        music = PlayerPrefs.GetInt("music");
        if ((!backgroundMusic.isPlaying) && (music == 1))
        {
            backgroundMusic.Play();
        }
    }
    
    /// <summary>
    /// Shows at most one unseen tutorial per call, in the order tilt or joystick (by the "controls"
    /// preference), then obstacles, then coins, and saves its seen flag. Each one pauses the game
    /// with isPaused 1. The two control tutorials also bring the first boss forward to 11 miles.
    /// The next tutorial is scheduled when the pause is resumed through continueTheGame, which sets
    /// instructionTime 5 seconds ahead.
    /// </summary>
    public virtual void displayControlInstructions()
    {
        if ((PlayerPrefs.GetInt("tiltInstruction", 0) == 0) && (PlayerPrefs.GetInt("controls", 1) == 1))
        {
            isPaused = 1;
            Monitor.responseHeading = "Controls";
            Monitor.responseDescription = "Tilt the device to control the plane.\nControls Can Be Changed In Settings.";
            Monitor.isPurchasing = 2;
            bossDistance = 11;
            PlayerPrefs.SetInt("tiltInstruction", 1);
        }
        else if ((PlayerPrefs.GetInt("joystickInstruction", 0) == 0) &&
                 (PlayerPrefs.GetInt("controls", 1) == 2))
        {
            isPaused = 1;
            Monitor.responseHeading = "Controls";
            Monitor.responseDescription =
                "Hold the joystick on bottom-right corner\nand slide your finger to move the plane.";
            Monitor.isPurchasing = 2;
            bossDistance = 11;
            PlayerPrefs.SetInt("joystickInstruction", 1);
        }
        else if (PlayerPrefs.GetInt("obstaclesInstruction", 0) == 0)
        {
            isPaused = 1;
            Monitor.responseHeading = "Aim";
            Monitor.responseDescription = "Avoid Hitting Obstacles To Save Your Strength\nand Reach As Far As Possible.";
            Monitor.isPurchasing = 2;
            PlayerPrefs.SetInt("obstaclesInstruction", 1);
        }
        else if (PlayerPrefs.GetInt("coinsInstruction", 0) == 0)
        {
            isPaused = 1;
            Monitor.responseHeading = "Collect Coins";
            Monitor.responseDescription = "Collect coins on the way and use them to\nunlock Planes and Upgrades.";
            Monitor.isPurchasing = 2;
            PlayerPrefs.SetInt("coinsInstruction", 1);
        }
    }
    
    /// <summary>
    /// Shown once ever, the first time manageFuel starts a fuel drop; it pauses the game like the
    /// other tutorials.
    /// </summary>
    public virtual void displayFuelsInstructions()
    {
        if (PlayerPrefs.GetInt("fuelsInstruction", 0) == 0)
        {
            isPaused = 1;
            Monitor.responseHeading = "Fuels Ahead";
            Monitor.responseDescription = "Collect fuels to fill your fuel tank.\nGame is over when your fuel tank is empty.";
            Monitor.isPurchasing = 2;
            PlayerPrefs.SetInt("fuelsInstruction", 1);
        }
    }
    
    /// <summary>
    /// Shown once ever, at the first power drop in managePowers.
    /// </summary>
    public virtual void displayPowerInstructions()
    {
        if (PlayerPrefs.GetInt("powersInstruction", 0) == 0)
        {
            isPaused = 1;
            Monitor.responseHeading = "Power-Up Ahead";
            Monitor.responseDescription = "Collect Power-Ups to Attain Special Abilities\nfor a while.";
            Monitor.isPurchasing = 2;
            PlayerPrefs.SetInt("powersInstruction", 1);
        }
    }
    
    /// <summary>
    /// Called every frame while a boss has strength, but it only pauses the game the first time,
    /// thanks to the saved flag.
    /// </summary>
    public virtual void displayShootInstructions()
    {
        if (PlayerPrefs.GetInt("shootInstruction", 0) == 0)
        {
            isPaused = 1;
            Monitor.responseHeading = "Shoot The Boss";
            Monitor.responseDescription = "Hold the Shoot Button On The Bottom-Left\nCorner of the Screen to fire.";
            Monitor.isPurchasing = 2;
            PlayerPrefs.SetInt("shootInstruction", 1);
        }
    }
    
    /// <summary>
    /// Small horizontal camera shake: 0.03 units for 0.25 s.
    /// </summary>
    public virtual void onCameraShakeComplete()
    {
        iTween.ShakePosition(this.transform.gameObject,
            iTween.Hash("x", 0.03f, "y", 0, "time", 0.25f));
    }
    
    public virtual void Update()
    {
        // All movement, spawning, scoring and fuel use happen only in this branch, so any non-zero
        // isPaused freezes the world.
        if (isPaused == 0)
        {
            // Sky drift is a fixed step per frame, not scaled by deltaTime.
            skyBoxMaterial.mainTextureOffset = new Vector2(skyBoxMaterial.mainTextureOffset.x + 0.00005f,
                skyBoxMaterial.mainTextureOffset.y);
            // The tutorial timer; managePowers and manageFuel also set instructionTime to 500000,
            // which cancels a pending control tutorial.
            if (UnityBuiltins.parseInt(Time.time) > instructionTime)
            {
                instructionTime = 500000;
                displayControlInstructions();
            }
            if (BossManager.strength > 0)
                displayShootInstructions();

            // Keyboard mode reads both axes directly and treats Jump as the fire button.
            if (MobileControls == false)
            {
                inputVertical = Input.GetAxis("Vertical");
                inputHorizontal = Input.GetAxis("Horizontal");
                if (Input.GetButtonDown("Jump"))
                {
                    shootFlag = 1;
                    print("shoot: " + shootFlag);
                }
                if (Input.GetButtonUp("Jump"))
                {
                    shootFlag = 0;
                    print("shoot: " + shootFlag);
                }
            }
            else
            {
                if (Input.GetButtonDown("Jump"))
                {
                    shootFlag = 1;
                }
                if (Input.GetButtonUp("Jump"))
                {
                    shootFlag = 0;
                }
                if (steeringControl == 1)
                {
                    inputHorizontal = Input.acceleration.x;
                }
                else if (steeringControl == 2)
                {
                    if ((inputHorizontal < 1) && (accelX > 0))
                    {
                        if (inputHorizontal < 0)
                            inputHorizontal = 0;
                        inputHorizontal += accelX;
                        if (inputHorizontal > 1)
                            inputHorizontal = 1;
                    }
                    if ((inputHorizontal > -1) && (accelX < 0))
                    {
                        if (inputHorizontal > 0)
                            inputHorizontal = 0;
                        inputHorizontal += accelX;
                        if (inputHorizontal < -1)
                            inputHorizontal = -1;
                    }
                    if (accelX == 0)
                    {
                        if (inputHorizontal > 0)
                        {
                            inputHorizontal -= 0.05f;
                            if (inputHorizontal < 0)
                                inputHorizontal = 0;
                        }
                        if (inputHorizontal < 0)
                        {
                            inputHorizontal += 0.05f;
                            if (inputHorizontal > 0)
                                inputHorizontal = 0;
                        }
                    }
                }
            }
            // rideFlag: 1 throttle (also automatic when accelerationControl is 2 and there is no
            // input), -1 brake, 0 coast.
            if ((inputVertical > 0) || ((accelerationControl == 2) && (inputVertical == 0)))
            {
                rideFlag = 1;
            }
            else if (inputVertical < 0)
            {
                rideFlag = -1;
            }
            else if (inputVertical == 0)
            {
                rideFlag = 0;
            }

            // Throttle uses the boost reserve. On the press edge it may set a -25 nose target
            // (half the time) and plays the boost sound. Boost grows by 1% of currSpeed up to 4.5
            // * maxVelocity, while the reserve drains 10% of currSpeed, e.g. 0.07 per frame at
            // currSpeed 0.7.
            if (rideFlag == 1)
            {
                if (boostPercentage > 0)
                {
                    if (prevInput != 1)
                    {
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            targetRotationX = -25;
                        }
                        
                        audio.PlayOneShot(boostSound);
                    }
                    if (boostSpeed < (maxVelocity * 4.5f))
                        boostSpeed += (currSpeed * 0.01f);
                    boostPercentage -= currSpeed * 0.1f;
                }
                else if (boostSpeed > 0)
                {
                    boostSpeed -= currSpeed * 0.005f;
                    if (boostSpeed < 0)
                        boostSpeed = 0;
                }
                prevInput = 1;
            }
            else if (gameOver == 0)
            {
                if (boostSpeed > 0)
                {
                    boostSpeed -= currSpeed * 0.005f;
                    if (boostSpeed < 0)
                        boostSpeed = 0;
                }
                if (rideFlag == -1)
                {
                    speed -= speed * decel / 3000;
                    if (speed < responseVelocityMax * 0.51f)
                        speed = responseVelocityMax * 0.51f;
                    prevInput = -1;
                }
                else if (rideFlag == 0)
                {
                    prevInput = 0;
                }
            }

            // Only one bullet is launched at a time: the next one waits until the previous bullet
            // is more than 1 unit ahead of the player, and it takes the first free pooled bullet.
            if (shootFlag == 1)
            {
                if (prevBullet == null || prevBullet.position.z > player.body.position.z + 1)
                {
                    if (gameOver == 0)
                    {
                        int i = 0;
                        while (i < bullets.Length)
                        {
                            if (bullets[i].tag == "0")
                            {
                                bullets[i].tag = "1";
                                iTween.Stop(bullets[i].gameObject);
                                // The bullet starts at the plane's nose (body z plus collider
                                // depth) and tweens 50 units forward over 1 s with an ease-in.
                                bullets[i].position = new Vector3(player.body.position.x, player.body.position.y,
                                    player.body.position.z + player.body.collider.bounds.size.z);
                                iTween.MoveTo(bullets[i].gameObject,
                                    iTween.Hash("position",
                                        new Vector3(bullets[i].position.x, bullets[i].position.y,
                                            bullets[i].position.z + 50),
                                        "easetype", iTween.EaseType.easeInSine,
                                        "time", 1f));
                                prevBullet = bullets[i];
                                this.audio.PlayOneShot(shootSound);
                                break;
                            }
                            i++;
                        }
                    }
                }
            }

            // Bullets past z 49 go back to the pool and are parked out of view, with their tween
            // stopped.
            int j = 0;
            while (j < bullets.Length)
            {
                if (bullets[j].tag == "1")
                {
                    if (bullets[j].position.z > 49)
                    {
                        bullets[j].tag = "0";
                        iTween.Stop(bullets[j].gameObject);
                        bullets[j].position = new Vector3(0, -15, 15);
                    }
                }
                j++;
            }

            BoostScale.percentage = boostPercentage;

            // Throttle ramp by speed band: below 0.236 add 15 * accel (about 0.0035), below 0.304
            // add 0.1 * accel, otherwise 0.35 * accel, capped at maxVelocity 0.5625.
            if (speed < (responseVelocityMax * 0.7f))
            {
                speed += accel * 15;
                if (speed >= (responseVelocityMax / 4))
                    pitch *= 0.87f;
            }
            else if (speed < (responseVelocityMax * 0.9f))
            {
                speed += accel * 0.1f;
                if (speed >= (responseVelocityMax * 0.75f))
                    pitch *= 0.87f;
            }
            else
            {
                speed += accel * 0.35f;
            }
            if (speed > maxVelocity)
                speed = maxVelocity;

            // Power 4 forces boost to 3.5 * maxVelocity (about 1.97); otherwise boost is set to 0
            // here, after the throttle logic above.
            if (currentPower == 4)
                boostSpeed = maxVelocity * 3.5f;
            if (currentPower != 4)
                boostSpeed = 0;
            // E.g. 0.15 + 0.5625 + 0 = 0.7125; at 30 fps currSpeed becomes 1.425 per frame, so the
            // distance covered per second matches 60 fps.
            actualCurrSpeed = minVelocity + speed + boostSpeed;
            currSpeed = actualCurrSpeed * Time.deltaTime * 60;
            // All five steps use this frame's currSpeed. moveRoads runs before moveObstacles so
            // that a tempRoad set on a level change is used in the same frame.
            moveRoads();
            moveObstacles();
            updateLabels();

            
            
            managePowers();
            manageFuel();
            // The shadow follows the plane on the ground, and its alpha fades linearly with
            // altitude: y 0 gives 1, y 1.625 gives 0.5, y 3.25 gives 0.
            shadow.position = new Vector3(player.body.position.x, 0.05f, player.body.position.z);
            float alpha = (3.25f - player.body.position.y) / 3.25f;
            Color color = shadow.renderer.material.color;
            color.a = alpha;
            shadow.renderer.material.color = color;
            if (UnityBuiltins.parseInt(Time.time) != totalseconds)
            {
                totalseconds = UnityBuiltins.parseInt(Time.time);
                closeOvertakeDelay++;
            }
            // Resumes music after a pause, but not while a boss is launched.
            if ((!backgroundMusic.isPlaying) && (music == 1) && (BossManager.isLaunched == 0))
            {
                backgroundMusic.Play();
            }

            if (!carSound.isPlaying && gameOver == 0)
                carSound.Play();
            
            // The field of view widens 0.1 per frame toward 65 while boosting and returns toward
            // 45 otherwise, a 200-frame swing.
            if (boostSpeed > 0 && fv < 65)
            {
                fv += 0.1f;
            }
            if (boostSpeed == 0 && fv > 45)
            {
                fv -= 0.1f;
            }
            this.camera.fieldOfView = fv;
        }
        else if (isPaused == 1)
        {
            // Paused audio is resumed by the Play calls in the running branch once isPaused is
            // back to 0.
            if (backgroundMusic.isPlaying)
                backgroundMusic.Pause();
            if (carSound.isPlaying)
                carSound.Pause();
        }
        else if (isPaused == 2)
        {
            isPaused = 3;
            continueTheGame();
        }
        else if (isPaused == 4)
        {
            isPaused = 5;
        }
        else if (isPaused == 6)
        {
            isPaused = 7;
            continueTheGame();
        }
        else if (isPaused == -1)
        {
            hideContinueOptions();
            isPaused = -2;
            displayStats();
        }
    }
    
    public virtual void managePowers()
    {
        // Runs only when the drop time has passed and a powerCube exists. It schedules the next
        // drop, parks the previous icon at z -15, and draws icons until one differs from the last,
        // so at least two icons are needed for the loop to end. If index 3 is drawn during a boss,
        // it draws again from all but the last index.
        if ((UnityBuiltins.parseInt(Time.time) >= powerDroppingTime) && (@delegate.powerCube != null))
        {
            powerDroppingTime = UnityBuiltins.parseInt(Time.time) + powerDroppingGap;
            if (tempPower != null)
                tempPower.position = new Vector3(0, 0, -15);
            do
            {
                tempPower = powerIcons[UnityEngine.Random.Range(0, powerIcons.Length)];
                if (BossManager.isLaunched == 1 && tempPower == powerIcons[3])
                    tempPower = powerIcons[UnityEngine.Random.Range(0, powerIcons.Length - 1)];
            } while (prevPower != null && tempPower == prevPower);

            instructionTime = 500000;
            displayPowerInstructions();
            prevPower = tempPower;
            // The chosen icon appears at the powerCube's position and then scrolls with the world.
            tempPower.position = @delegate.powerCube.position;
            
        }
        // Times are compared in milliseconds, e.g. Time.time 12.3456 gives 12345.
        if ((currentPower != 0) && (UnityBuiltins.parseInt(Time.time * 1000) >= powerEndTime))
        {
            currentPower = 0;
        }
        // Power 4 ends at once during a boss: the end time is set to now, so it is cleared on the
        // next check.
        if ((currentPower == 4) && (BossManager.isLaunched == 1))
        {
            powerEndTime = UnityBuiltins.parseInt(Time.time * 1000);
        }
        if (tempPower != null)
        {
            tempPower.position = new Vector3(tempPower.position.x, tempPower.position.y,
                tempPower.position.z - currSpeed);
        }
    }
    
    public virtual void manageFuel()
    {
        // Each fuel drop lengthens the next gap by 3 s, capped at 60 (23, 26, 29... 60), and marks
        // a drop as pending with fuelDroppedFlag 0.
        if (UnityBuiltins.parseInt(Time.time) >= fuelDroppingTime)
        {
            fuelDroppingGap += 3;
            if (fuelDroppingGap > 60)
                fuelDroppingGap = 60;
            instructionTime = 500000;
            displayFuelsInstructions();
            fuelDroppingTime = UnityBuiltins.parseInt(Time.time) + fuelDroppingGap;
            fuelDroppedFlag = 0;
        }
        // While pending, obstacles between z 80 and 100 are scanned. On the first one that has
        // Attributes type 2 children, each such child is hidden and a free fuel pickup is placed
        // on it, up to 10. The counter going above 0 ends the pending state; if no obstacle is in
        // range, the scan repeats next frame. The counter goes up even when no free pickup is
        // left.
        if (fuelDroppedFlag == 0)
        {
            int stage = 80;
            int i = 0;
            while (i < obstacles.length)
            {
                tempObstacle = (Transform)obstacles[i];
                if (tempObstacle.position.z > stage)
                {
                    if (tempObstacle.position.z < (stage + 20))
                    {
                        if (fuelDroppedFlag == 0)
                        {
                            int j = 0;
                            while (j < tempObstacle.GetChildCount())
                            {
                                Component component = tempObstacle.GetChild(j).GetComponent(typeof(Attributes));
                                if (component != null)
                                {
                                    if (((Attributes)component).type == 2)
                                    {
                                        if (fuelDroppedFlag >= 10)
                                        {
                                            break;
                                        }
                                        tempObstacle.GetChild(j).renderer.enabled = false;
                                        int k = 0;
                                        while (k < fuelArray.Length)
                                        {
                                            if (fuelArray[k].tag == "0")
                                            {
                                                fuelArray[k].position = tempObstacle.GetChild(j).position;
                                                fuelArray[k].tag = "1";
                                                break;
                                            }
                                            k++;
                                        }
                                        fuelDroppedFlag++;
                                    }
                                }
                                j++;
                            }
                        }
                    }
                }
                i++;
            }
        }
        // Pickups in use scroll with the world. Past z -10 they return to the pool and all their
        // children are reactivated, so a reused pickup is complete again.
        int i2 = 0;
        while (i2 < fuelArray.Length)
        {
            if (fuelArray[i2].tag == "1")
            {
                fuelArray[i2].position = new Vector3(fuelArray[i2].position.x, fuelArray[i2].position.y,
                    fuelArray[i2].position.z - currSpeed);
                if (fuelArray[i2].position.z < -10)
                {
                    fuelArray[i2].tag = "0";
                    int k = 0;
                    while (k < fuelArray[i2].GetChildCount())
                    {
                        fuelArray[i2].GetChild(k).active = true;
                        k++;
                    }
                }
            }
            i2++;
        }
    }
    
    public virtual void continueTheGame()
    {
        // Not game over: a plain resume from a tutorial or pause, with the next tutorial check 5
        // seconds later.
        if (gameOver == 0)
        {
            instructionTime = UnityBuiltins.parseInt(Time.time) + 5;
            isPaused = 0;
        }
        else if (PlayerPrefs.GetInt("availableGems") >= gemsToContinue)
        {
            PlayerPrefs.SetInt("availableGems", PlayerPrefs.GetInt("availableGems") - gemsToContinue);
            gemsToContinue *= 2;
            Monitor.availableGems = PlayerPrefs.GetInt("availableGems");
            iTween.Stop(player.body.gameObject);
            player.body.rotation = Quaternion.Euler(0, 0, 0);
            player.body.position = new Vector3(0, 0.5f, 0);
            currentHealth = fullHealth;
            currentFuel = fullFuel;
            health = (currentHealth / fullHealth) * 100;
            fuel = (currentFuel / fullFuel) * 100;
            gameOver = 0;
            isPaused = 0;
            AkBarScaler.@delegate.disableTimer();
            continueAlert.active = false;
            gemsBuyAlert.active = false;
            gamePlayCanvas.active = true;
            saveMeUsed++;
        }
        else
        {
            // Not enough gems: the shortfall is shown, e.g. cost 4 with 1 available gives 3, and
            // the gems alert replaces the continue alert.
            Monitor.requiredGems = gemsToContinue - PlayerPrefs.GetInt("availableGems", 0);
            AkBarScaler.@delegate.disableTimer();
            continueAlert.active = false;
            gemsBuyAlert.active = true;
        }
    }
    
    /// <summary>
    /// Picks the pack after the last one whose gem count the shortfall reaches. If
    /// inAppGemsGiven[1..4] rise, e.g. 25, 75, 135, 240, a need of 30 passes only i = 1 and buys
    /// pack 2. A need of at least the fourth value selects pack 5, so that index must exist.
    /// </summary>
    public virtual void buyCurrentGemsPack()
    {
        int whichOne = 1;
        int i = 1;
        while (i <= 4)
        {
            if (Monitor.requiredGems >= Monitor.inAppGemsGiven[i])
            {
                whichOne = i + 1;
            }
            i++;
        }
        buyThisGemsPack(whichOne);
    }
    
    /// <summary>
    /// Credits the pack's gems straight to the saved balance, then retries the continue, which
    /// shows the buy alert again if the gems are still too few.
    /// </summary>
    public virtual void buyThisGemsPack(int gemsPack)
    {
        PlayerPrefs.SetInt("availableGems",
            PlayerPrefs.GetInt("availableGems") + Monitor.inAppGemsGiven[gemsPack]);
        continueTheGame();
    }
    
    public virtual void hideContinueOptions()
    {
    }
    
    /// <summary>
    /// Swaps the HUD for the continue alert and starts the AkBarScaler timer; continueTheGame and
    /// displayStats stop it again.
    /// </summary>
    public virtual void displayContinueOptions()
    {
        gamePlayCanvas.active = false;
        continueAlert.active = true;
        gemsBuyAlert.active = false;
        AkBarScaler.@delegate.enableTimer();
        
    }
    
    public virtual void displayKeysOptions()
    {
    }
    
    /// <summary>
    /// Heavy vertical shake: 0.4 units for 1 s, linear.
    /// </summary>
    public virtual void shakeCameraHeavy()
    {
        iTween.ShakePosition(this.transform.gameObject,
            iTween.Hash("x", 0f, "y", 0.4f, "time", 1f, "easetype", iTween.EaseType.linear));
    }
    
    /// <summary>
    /// Coroutine run on the crash. It hides the shadow, plays the blast and shake, and stores and
    /// submits a new best score (truncated to int), then shows the continue options after 1.5 s.
    /// </summary>
    public virtual IEnumerator blastPlayer()
    {
        Color color = shadow.renderer.material.color;
        color.a = 0;
        shadow.renderer.material.color = color;
        this.audio.PlayOneShot(blastSound);
        shakeCameraHeavy();
        FacebookInterface.shouldUpdateScores = true;
        if (UnityBuiltins.parseInt(score) > PlayerPrefs.GetInt("playerScore"))
        {
            JCBridge.SubmitScore(1, UnityBuiltins.parseInt(score));
            PlayerPrefs.SetInt("playerScore", UnityBuiltins.parseInt(score));
            isHighscoreFlag = 1;
            FacebookInterface.playerScore = UnityBuiltins.parseInt(score);
            FacebookInterface.playerScoreBackUp = UnityBuiltins.parseInt(score);
        }
        yield return new WaitForSeconds(1.5f);
        displayContinueOptions();
    }
    
    /// <summary>
    /// Ends the run for good. gameOver 2 also keeps updateLabels from adding distance or score.
    /// Each best record is raised only when this run beats it, and the lifetime totals always add
    /// this run's counts.
    /// </summary>
    public virtual void displayStats()
    {
        print("displayStats...");
        gameOver = 2;
        AkBarScaler.@delegate.disableTimer();

        if (distanceInMiles > PlayerPrefs.GetInt("bestDistance"))
            PlayerPrefs.SetInt("bestDistance", distanceInMiles);
        
        if (coinsCollected > PlayerPrefs.GetInt("bestCoinsCollected"))
            PlayerPrefs.SetInt("bestCoinsCollected", coinsCollected);
        
        if (powersCollected > PlayerPrefs.GetInt("bestPowersCollected"))
            PlayerPrefs.SetInt("bestPowersCollected", powersCollected);
        
        if (bossesDefeated > PlayerPrefs.GetInt("bestBossesDefeated"))
            PlayerPrefs.SetInt("bestBossesDefeated", bossesDefeated);
        
        if (saveMeUsed > PlayerPrefs.GetInt("bestSaveMeUsed"))
            PlayerPrefs.SetInt("bestSaveMeUsed", saveMeUsed);

        PlayerPrefs.SetInt("distanceCovered", PlayerPrefs.GetInt("distanceCovered") + distanceInMiles);
        PlayerPrefs.SetInt("coinsCollected", PlayerPrefs.GetInt("coinsCollected") + coinsCollected);
        PlayerPrefs.SetInt("powersCollected", PlayerPrefs.GetInt("powersCollected") + powersCollected);
        PlayerPrefs.SetInt("saveMeUsed", PlayerPrefs.GetInt("saveMeUsed") + saveMeUsed);
        PlayerPrefs.SetInt("bossesDefeated", PlayerPrefs.GetInt("bossesDefeated") + bossesDefeated);
        facebookScrollview.active = true;
        gameOverCanvas.active = true;
        gamePlayCanvas.active = false;
        continueAlert.active = false;
        gemsBuyAlert.active = false;
    }
    
    public virtual void launchLabels()
    {
    }
    
    public virtual void launchButtons()
    {
    }
    
    public virtual void moveObstacles() // TO MOVE OBSTACLES
    {
        // Every obstacle scrolls; one that is fully behind the camera (its z below minus its depth
        // minus 5) is removed and destroyed.
        int i = 0;
        while (i < obstacles.length)
        {
            tempObstacle = (Transform)obstacles[i];
            tempObstacle.position = new Vector3(tempObstacle.position.x, tempObstacle.position.y,
                tempObstacle.position.z - currSpeed);
            if (tempObstacle.position.z < (-tempObstacle.collider.bounds.size.z - 5))
            {
                tempObstacle.tag = "0";
                obstacles.remove(tempObstacle);
                Destroy(tempObstacle.gameObject);
                // The next obstacle now stands at i.
                continue;
            }
            i++;
        }
        // Outside the boss phase, after a level change the next obstacle goes 15 to 29 units past
        // the new road's position. Otherwise an obstacle spawns once the last one is nearer than z
        // 130, after a gap of 15 + random(0, allowance). Allowance is 21 - level with a floor of
        // 15, e.g. 20 at level 1 and 15 from level 6; a last obstacle already behind z 0 puts the
        // next at 10.
        if (bossDistance != 500000)
        {
            if (tempRoad != null)
            {
                addObstacleAt((int) (tempRoad.position.z + 15 + UnityEngine.Random.Range(0, 15)));
                tempRoad = null;
            }
            else if (prevObstacle != null)
            {
                if (prevObstacle.position.z < 130)
                {
                    int allowance = 21 - actualCurrentLevel;
                    if (allowance < 15)
                        allowance = 15;
                    addObstacleAt((int) (prevObstacle.position.z >= 0 ? prevObstacle.position.z +
                        prevObstacle.collider.bounds.size.z + 15 + UnityEngine.Random.Range(0, allowance) : 10));
                }
            }
        }
        else
        {
            // In the boss phase, special obstacles spawn with a wider random gap of 15 to 64
            // beyond the last obstacle's end.
            if (prevObstacle != null)
            {
                if (prevObstacle.position.z < 130)
                {
                    int allowance = 50;
                    addSpecialObstacleAt((int) (prevObstacle.position.z >= 0 ? prevObstacle.position.z +
                        prevObstacle.collider.bounds.size.z + 15 + UnityEngine.Random.Range(0, allowance) : 10));
                }
            }
        }
        // Chopper gaps in seconds by level (integer Range excludes the upper bound): level 1 8 to
        // 15, level 2 6 to 11, level 3 5 to 9, level 4 and up 3 to 6, and 2 to 5 during the boss
        // phase. Each chopper spawns 100 units ahead, turned to face the player.
        if (UnityBuiltins.parseInt(Time.time) >= chopperDroppingTime)
        {
            int stage = 8;
            int stage2 = 16;
            if (actualCurrentLevel == 2)
            {
                stage = 6;
                stage2 = 12;
            }
            if (actualCurrentLevel == 3)
            {
                stage = 5;
                stage2 = 10;
            }
            if (actualCurrentLevel >= 4)
            {
                stage = 3;
                stage2 = 7;
            }
            chopperDroppingGap = UnityEngine.Random.Range(stage, stage2);
            if (bossDistance == 500000)
            {
                chopperDroppingGap = UnityEngine.Random.Range(2, 6);
            }
            chopperDroppingTime = UnityBuiltins.parseInt(Time.time) + chopperDroppingGap;
            Instantiate(chopperPrefab,
                new Vector3(player.body.position.x, player.body.position.y, player.body.position.z + 100),
                Quaternion.Euler(0, 180, 0));
        }
    }
    
    /// <summary>
    /// Builds a random obstacle at zCor (already truncated to int) on the road's height, appends it
    /// to the list and makes it prevObstacle, which drives the next spacing.
    /// </summary>
    public virtual void addObstacleAt(int zCor) // TO ADD OBSTACLE
    {
        Transform obstacle = (Transform)Instantiate(
            oppVehiclePrefab[UnityEngine.Random.Range(0, oppVehiclePrefab.Length)],
            new Vector3(0, 0, -500), Quaternion.identity);
        obstacle.position = new Vector3(0, road_111.position.y, zCor);
        obstacle.tag = "1";
        prevObstacle = obstacle;
        obstacle.transform.parent = obstaclesParent.transform;
        obstacles.splice(obstacles.length, 0, obstacle);
    }
    
    /// <summary>
    /// Same as addObstacleAt but draws from the special prefabs used during the boss phase.
    /// </summary>
    public virtual void addSpecialObstacleAt(int zCor) // TO ADD OBSTACLE
    {
        Transform obstacle = (Transform)Instantiate(
            oppSpecialVehiclePrefab[UnityEngine.Random.Range(0, oppSpecialVehiclePrefab.Length)],
            new Vector3(0, 0, -500), Quaternion.identity);
        obstacle.position = new Vector3(0, road_111.position.y, zCor);
        obstacle.tag = "1";
        prevObstacle = obstacle;
        obstacle.transform.parent = obstaclesParent.transform;
        obstacles.splice(obstacles.length, 0, obstacle);
    }
    
    /// <summary>
    /// Moving roadChangeFlag to 4 makes moveRoads lay normal road again and, while dragonFlag is
    /// set, advance the level.
    /// </summary>
    public virtual void continueAddingObstacle()
    {
        // A boss beaten before the second water road arrives (flag 2) lets the roads move on too.
        if (roadChangeFlag == 3 || roadChangeFlag == 2)
            roadChangeFlag = 4;
    }
    
    public virtual void destroyIt(GameObject obj) // TO DESTROY GIVEN GAMe OBJECT
    {
        Destroy(obj);
    }
    
    /// <summary>
    /// Both segments scroll, and a segment that passes z -220 is replaced or kept according to
    /// roadChangeFlag, then set 220 units ahead of the other. In state 3 nothing matches, so water
    /// segments just keep cycling until continueAddingObstacle moves the state to 4.
    /// </summary>
    public virtual void moveRoads() // TO MOVE ROADS
    {
        treeNumber = UnityBuiltins.parseInt(distance) % 5;
        road_111.position = new Vector3(road_111.position.x, road_111.position.y, road_111.position.z - currSpeed);
        road_222.position = new Vector3(road_222.position.x, road_222.position.y, road_222.position.z - currSpeed);
        if (road_111.position.z < -220)
        {
            // Passing bossDistance starts the boss phase: state 1 is requested, and the sentinel
            // 500000 switches spawning while dragonFlag arms the later level-up.
            if (distanceInMiles > bossDistance)
            {
                if (roadChangeFlag == 0)
                {
                    roadChangeFlag = 1;
                }
                bossDistance = 500000;
                dragonFlag = 1;
            }
            if (roadChangeFlag == 1)
            {
                Destroy(road_111.gameObject);
                // Replacements are created at a fixed spot and moved into line after the branch.
                road_111 = (Transform)Instantiate(roadPrefab1_w1, new Vector3(0, 0, -42), Quaternion.identity);
            }
            else if (roadChangeFlag == 2)
            {
                Destroy(road_111.gameObject);
                road_111 = (Transform)Instantiate(roadPrefab_wtr1, new Vector3(0, 0, -42), Quaternion.identity);
                roadChangeFlag = 3;
            }
            else if (roadChangeFlag == 4)
            {
                Destroy(road_111.gameObject);
                road_111 = (Transform)Instantiate(roadPrefab1_1, new Vector3(0, 0, -42), Quaternion.identity);
                // tempRoad being null with dragonFlag set allows only one level-up, because
                // incrementLevel clears dragonFlag before the other segment's branch can repeat
                // it.
                if (tempRoad == null && dragonFlag == 1)
                {
                    incrementLevel();
                    tempRoad = road_111;
                }
            }
            else if (roadChangeFlag == 5)
            {
                Destroy(road_111.gameObject);
                road_111 = (Transform)Instantiate(roadPrefab1_1, new Vector3(0, 0, -42), Quaternion.identity);
                // These textures change only here, one segment after incrementLevel changed the
                // other materials.
                roadMaterial_333.mainTexture = roadTextures_1[currentLevel - 1];
                waterMaterial.mainTexture = waterTextures[currentLevel - 1];
                smallEnemyPlaneMaterial.mainTexture = smallEnemyPlaneTextures[currentLevel - 1];
                roadChangeFlag = 0;
            }
            road_111.position = new Vector3(road_222.position.x, road_222.position.y, road_222.position.z + 220);
        }
        if (road_222.position.z < -220)
        {
            if (roadChangeFlag == 1)
            {
                Destroy(road_222.gameObject);
                road_222 = (Transform)Instantiate(roadPrefab_wtr1, new Vector3(0, 0, -42), Quaternion.identity);
                // The water road under the boss arrives together with the boss for the current
                // level, which is activated and told to launch.
                bossesArray[(currentLevel - 1)].active = true;
                BossManager boss =
                    (BossManager) bossesArray[(currentLevel - 1)].gameObject.GetComponent(typeof(BossManager));
                boss.shouldLaunch = 1;
                roadChangeFlag = 2;
            }
            else if (roadChangeFlag == 4)
            {
                Destroy(road_222.gameObject);
                road_222 = (Transform)Instantiate(roadPrefab1_1, new Vector3(0, 0, -42), Quaternion.identity);
                roadChangeFlag = 5;
                if (tempRoad == null && dragonFlag == 1)
                {
                    incrementLevel();
                    tempRoad = road_222;
                }
            }
            road_222.position = new Vector3(road_111.position.x, road_111.position.y, road_111.position.z + 220);
        }
    }
    
    /// <summary>
    /// Level textures cycle 1 to 4 while actualCurrentLevel keeps counting. The next boss comes
    /// after 15 + level more miles, e.g. 40 miles when reaching level 2 gives 57.
    /// </summary>
    public virtual void incrementLevel()
    {
        currentLevel++;
        actualCurrentLevel++;
        if (currentLevel == 5)
            currentLevel = 1;
        dragonFlag = 0;
        bossDistance = distanceInMiles + 15 + actualCurrentLevel;
        roadMaterial_111.mainTexture = roadTextures_1[currentLevel - 1];
        roadMaterial_222.mainTexture = roadTextures_2[currentLevel - 1];
        treeMaterial.mainTexture = treeTextures[currentLevel - 1];
        obstacleMaterial.mainTexture = obstacleTextures[currentLevel - 1];
    }
    
    public virtual void updateLabels() // TO REFRESH TEXTS OF LABEL OBJECTS
    {
        if (gameOver == 0)
        {
            // One mile equals 0.12 units of distance. At 0.7125, distance grows about 0.000475 per
            // frame, so a mile takes about 253 frames (about 4.2 s at 60 fps).
            distance += actualCurrSpeed / 1500;
            distanceInMiles = UnityBuiltins.parseInt(distance / 0.12f);
            if (((distanceInMiles % 5) == 0) && distanceInMiles != 0)
            {
                if(distancePopUpFlag == 0)
                {
                    AkPopUpManager.color = new Color(0, 0, 0, 0.7529412f);
                    AkPopUpManager.messages.push("" + distanceInMiles + " Miles");
                    distancePopUpFlag = 1;
                }
            }
            else
                distancePopUpFlag = 0;
            // The high score pop-up fires once per run: zeroing currentHighScore disables it, and
            // a first-ever run with no saved score never shows it.
            if ((UnityBuiltins.parseInt(score) > currentHighScore) && (currentHighScore != 0))
            {
                AkPopUpManager.color = new Color(0.5882353f, 0.8039216f, 0.1764706f, 0.88235295f);
                AkPopUpManager.messages.push("High Score");
                currentHighScore = 0;
            }
            if (currentPower != 4)
            {
                // Fuel drains actualCurrSpeed / 55 per 60 fps frame, e.g. 0.7125 gives about 0.78
                // per second, so a full tank of 100 lasts about 129 s.
                currentFuel -= actualCurrSpeed / 55 * Time.deltaTime * 60;
                if (currentFuel < 0)
                    currentFuel = 0;
                fuel = (currentFuel / fullFuel) * 100;
            }
            // The displayed speed is actualCurrSpeed * 200 (0.7125 shows 142.5); highDistance only
            // grows at 200 or above, meaning actualCurrSpeed of 1 or more.
            printedSpeed = actualCurrSpeed * 1000 / 5;
            if (printedSpeed >= 200)
                highDistance += actualCurrSpeed / 1500;

            // At 0.7125 with multiplier 1 and no power 2, the score gains about 0.356 per frame at
            // 60 fps, or 21.4 per second; power 2 doubles that.
            score += (actualCurrSpeed / 2) * scoreMultiplier *
                     (currentPower != 2 ? 1 : 2) *
                     Time.deltaTime * 60;
            FacebookInterface.currentScore = UnityBuiltins.parseInt(score);
        }
    }
}

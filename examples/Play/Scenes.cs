// The two scenes as the Unity editor would hold them: objects, the game's components and the
// fields that an inspector sets. Art and sounds are blank placeholders: a name, a length.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Mode = ParkingChecker.TypeOfParking;

public static class Scenes
{
    /// <summary>
    /// Play.Start sets this before the load; Game, Map and Vehicle read it while they build, so a
    /// change takes effect only at the next build.
    /// </summary>
    public static Mode Mode = Mode.Normal;

    public static void Build(int index)
    {
        // Index 1 builds the main menu; every other index builds the game scene, which MenuLoading
        // loads as 2.
        if (index == 1) MainMenu();
        else Game();
    }

    static void MainMenu()
    {
        // MainMenu is made the menu's first child, and Menu.Start activates the first child, so
        // this screen shows first.
        MainMenuScreen(NewMenu());
        Add<MenuLoading>("MenuLoading");
        Sound();
        // The AudioSource goes on first, so the music manager's object already holds one when
        // MusicManager is added.
        Obj("MusicManager").AddComponent<AudioSource>().gameObject.AddComponent<MusicManager>();
        Add<GameFacebookManager>("GameFacebookManager").WebLink = "https://game.example/play";
        Add<GameTwitterManager>("GameTwitterManager").WebLink = "https://game.example/play";
        Links();
        Add<AnalyticsManager>("AnalyticsManager");
    }

    static void Game()
    {
        Transform menu = NewMenu();
        // The game scene's menu also gets MainMenu as its first child, so it shows before the
        // other screens are activated.
        MainMenuScreen(menu);
        Transform levelScreen = Obj("Levels", menu).transform;
        Transform table = Obj("LevelTable", levelScreen).transform;
        // The three level buttons are named "1" to "3" and sit at x 200, 350 and 500 (150 * i +
        // 50), each 100 by 100.
        for (int i = 1; i <= 3; i++) Control<LevelGui>(table, i.ToString(), 150 * i + 50, 200, 100, 100);
        MenuButton selectVehicle = Control<SelectVehicleButton>(levelScreen, "SelectVehicleButton", 412, 400);
        Control<MoreGamesImageMenu>(levelScreen, "MoreGamesImageMenu", 412, 500, 200, 100);

        Transform hud = Obj("HUD", menu).transform;
        MenuText speedMeter = Control<MenuText>(hud, "SpeedMeter", 20, 20, 200, 40);
        // The timer, hint, pickup and penalty scripts sit on their MenuText objects, so their own
        // GetComponent<MenuText> calls find the label.
        Control<MenuText>(hud, "MinuteCounter", 440, 20, 140, 40).gameObject.AddComponent<MinuteCounter>();
        Control<MenuText>(hud, "HintText", 312, 100, 400, 40, "Park in the marked spot").gameObject.AddComponent<HintText>();
        Control<MenuText>(hud, "PickupText", 312, 160, 400, 40, "Picked up!").gameObject.AddComponent<PickupText>();
        Control<MenuText>(hud, "PenaltyText", 312, 220, 400, 40, "Penalty!").gameObject.AddComponent<PenaltyText>();
        // Texture order matters to each control; the arrays are built in the order of the names
        // given.
        Control<HealthBar>(hud, "HealthBar", 20, 80, 200, 20).Textures = Textures("HealthBack", "HealthFill", "HealthFrame");
        Control<RacingSemaphore>(hud, "RacingSemaphore", 462, 260, 100, 200).Textures = Textures("LightRed", "LightRed2", "LightYellow", "LightGreen");
        Control<RacingSign>(hud, "RacingSign", 462, 500, 100, 100).Textures = Textures("SignLeft", "SignRight", "SignGo");
        Control<RestartButton>(hud, "RestartButton", 864, 20, 140, 50);
        Control<LevelsButton>(hud, "LevelsButton", 864, 80, 140, 50);
        Control<NextCameraButton>(hud, "NextCameraButton", 864, 140, 140, 50);
        // BottomLeft measures the rect from the bottom-left corner in Menu.TransformRect: at scale
        // 1 on a 768 high screen, y 20 and height 256 give a top edge at 768 - 20 - 256 = 492.
        Control<SteeringWheelMenu>(hud, "SteeringWheelMenu", 20, 20, 256, 256).Alignment = Alignment.BottomLeft;
        // BottomRight measures x from the right edge, so the gas pedal sits 20 from the right and
        // the reverse pedal at x 140 sits to its left.
        Control<PedalaGas>(hud, "PedalaGas", 20, 20, 100, 150).Alignment = Alignment.BottomRight;
        Control<PedalaRikverc>(hud, "PedalaRikverc", 140, 20, 100, 150).Alignment = Alignment.BottomRight;
        Control<ControlCursorLeft>(hud, "ControlCursorLeft", 20, 20, 120, 120).Alignment = Alignment.BottomLeft;
        Control<ControlCursorRight>(hud, "ControlCursorRight", 160, 20, 120, 120).Alignment = Alignment.BottomLeft;

        Transform score = Obj("ScoreScreen", menu).transform;
        Control<MenuText>(score, "ScoreScreen", 312, 200, 400, 60).gameObject.AddComponent<ScoreScreen>();
        Control<NextLevelButton>(score, "NextLevelButton", 312, 400, 180, 60);
        Control<MenuLevelsButton>(score, "MenuLevelsButton", 532, 400, 180, 60);
        Transform complete = Obj("GameCompleteScreen", menu).transform;
        Control<MenuText>(complete, "FinalScoreScreen", 312, 200, 400, 60).gameObject.AddComponent<FinalScoreScreen>();
        Control<MenuLevelsButton>(complete, "MenuLevelsButton", 412, 400);
        // The failed screen holds only a button back to the levels.
        Control<MenuLevelsButton>(Obj("FailedScreen", menu).transform, "MenuLevelsButton", 412, 400);
        Transform selection = Obj("VehicleSelection", menu).transform;
        Control<VehicleNext>(selection, "VehicleNext", 312, 600, 180, 60);
        Control<VehicleLevels>(selection, "VehicleLevels", 532, 600, 180, 60);

        Transform start = Obj("StartingPosition").transform;
        // The pickup spot stands at z 20 and the target spot at z 40, both on the z axis ahead of
        // the car at the origin.
        GameObject pickupSpot = Spot<TargetPickupSpot>(20);
        Spot<TargetSpot>(40);
        GameObject car = Vehicle("Car", Vector3.zero);
        // In Takeover the truck starts on the pickup spot at z 20; otherwise it starts at x 6,
        // beside the car.
        GameObject truck = Vehicle("Truck", Mode == Mode.Takeover ? pickupSpot.transform.position : new Vector3(6, 0, 0));
        GameObject police = Obj("Police");
        police.AddComponent<AudioSource>().clip = Clip("Siren");
        police.AddComponent<PoliceModule>();
        Obj("SirenLights", police.transform);
        GameObject traffic = Obj("Traffic", null, new Vector3(-10, 0, 30));
        // The traffic collider starts off; s_Waypoints.StopCollider(true) is what switches it on.
        traffic.AddComponent<BoxCollider>().enabled = false;
        traffic.AddComponent<s_Waypoints>();
        Trigger("Stopper", traffic.transform, Vector3.zero).AddComponent<S_WaypointStopper>();

        ParkingChecker checker = Add<ParkingChecker>("ParkingChecker");
        checker.CurrentParkingRequired = Mode;
        // The checker is built disabled, with its required parking set to the scene's mode.
        checker.enabled = false;
        if (Mode == Mode.Pickup)
        {
            checker.pickupItem = Item("PickupItem", null, pickupSpot.transform.position);
            // Vehicle adds the Package child only in Pickup mode, so this Find has something to
            // return only inside this branch.
            checker.pickupPlayerItem = car.transform.Find("Package").gameObject;
            // The delivery item is placed at z 40, on the target spot.
            checker.deliverItem = Item("DeliverItem", null, new Vector3(0, 0, 40));
        }
        else if (Mode == Mode.Trailer)
        {
            GameObject trailer = Obj("Trailer", null, new Vector3(0, 0, 24));
            trailer.AddComponent<Rigidbody>();
            trailer.AddComponent<HingeJoint>();
            // The hitch trigger is 2 behind the trailer, at world z 22.
            Trigger("TrailerHitch", trailer.transform, new Vector3(0, 0, -2)).AddComponent<TrailerColisionDetection>();
            checker.trailerHingeJoint = trailer;
            checker.trailerHingeLimiter = Obj("TrailerLimiter", trailer.transform);
        }
        else if (Mode == Mode.Racing)
        {
            Add<RacingManager>("RacingManager");
            GameObject opponent = Obj("Opponent", null, new Vector3(4, 0, 0));
            opponent.AddComponent<Rigidbody>();
            opponent.AddComponent<BoxCollider>();
            opponent.AddComponent<CarControl>();
            opponent.AddComponent<CarDamage>();
            opponent.AddComponent<RacingAI>();
        }

        Transform levelData = Obj("LevelData").transform;
        ImlLevelEditorData data = ScriptableObject.CreateInstance<ImlLevelEditorData>();
        // Three levels are made, each with a fresh LevelData on its defaults and a map named
        // Level1 to Level3 under LevelData; every map starts hidden.
        data.Levels = Enumerable.Range(1, 3).Select(i => new ImlLevelEditorData.Level { LevelData = new LevelData(), Map = Map(i, levelData) }).ToArray();

        GameManager gameManager = Add<GameManager>("GameManager");
        gameManager.SpeedMeterLabel = speedMeter;
        gameManager.ShowFireOnFail = true;
        Add<AdManager>("AdManager");
        Add<AnalyticsManager>("AnalyticsManager");
        Add<InputManager>("InputManager");
        Add<ReferenceManager>("ReferenceManager");
        CameraManager camera = Add<CameraManager>("MainCamera");
        // The camera positions are given as distance and height pairs: 6 and 2, 10 and 4, then 3
        // and 1.5.
        camera.camPositions = new[] { Cam(6, 2), Cam(10, 4), Cam(3, 1.5f) };
        GameObject selectionCamera = Obj("VehicleSelectionCamera");
        // The selection camera starts inactive; P_Levels and VehicleSelection are each given the
        // same object.
        selectionCamera.SetActive(false);
        VehicleSelection vehicles = Add<VehicleSelection>("VehicleSelection");
        vehicles.vehicleSelectionCam = selectionCamera;
        vehicles.camMoveSpeed = 1f;
        vehicles.camPositions = new[] { Obj("CamPosition1", null, new Vector3(0, 3, -6)).transform, Obj("CamPosition2", null, new Vector3(6, 3, -6)).transform };
        vehicles.PlayableVehicles = new[] { car, truck };
        // The car is selected by default, out of the car and the truck.
        vehicles.SelectedVehicle = car;
        vehicles.GuiButtons = new[] { selectVehicle.gameObject };
        P_Levels levels = Add<P_Levels>("P_Levels");
        levels._levelTableParent = table;
        levels.startingPosition = start;
        levels._mapData = data;
        levels.mainCamera = camera.gameObject;
        levels.vehicleSelectionCamera = selectionCamera;
        Add<SteeringWheel>("SteeringWheel");
        Links();
        Add<ImageChanger>("ImageChanger").textures = Textures("MoreGames1", "MoreGames2");
        Sound();
    }

    static Transform NewMenu()
    {
        Menu menu = Add<Menu>("Menu");
        menu.MenuStyle.LevelButton = Texture("LevelButton");
        menu.MenuStyle.LevelButtonTap = Texture("LevelButtonTap");
        menu.MenuStyle.LevelButtonDisabled = Texture("LevelButtonLocked");
        return menu.transform;
    }

    static void MainMenuScreen(Transform menu)
    {
        Transform screen = Obj("MainMenu", menu).transform;
        Control<MainMenuPlayButton>(screen, "MainMenuPlayButton", 412, 300);
        Control<MainMenuFacebookButton>(screen, "MainMenuFacebookButton", 412, 380);
        Control<MainMenuTwitterButton>(screen, "MainMenuTwitterButton", 412, 460);
        Control<MainMenuRateButton>(screen, "MainMenuRateButton", 412, 540);
    }

    /// <summary>A level's map; on racing levels it holds the route and the lap triggers.</summary>
    static GameObject Map(int level, Transform parent)
    {
        // Maps start inactive; ImlLevelEditorData.LoadLevel activates the chosen one.
        GameObject map = Obj("Level" + level, parent);
        map.SetActive(false);
        if (Mode != Mode.Racing) return map;
        Transform route = Obj("RacingWaypoints", map.transform).AddComponent<RacingWaypoints>().transform;
        // Nesting order: map, then RacingWaypoints, then AIWaypoints, then Waypoint1 to
        // Waypoint12.
        Transform ai = Obj("AIWaypoints", route).AddComponent<AIWaypoints>().transform;
        for (int i = 1; i <= 12; i++)
        {
            float a = i * 30 * Mathf.Deg2Rad;
            // The points lie on a circle of radius 40 centred on (40, 0, 0), every 30 degrees: i 3
            // gives (40, 0, 40), i 6 gives (80, 0, 0), and i 12 comes back to about the origin.
            Obj("Waypoint" + i, ai, new Vector3(40 - 40 * (float)System.Math.Cos(a), 0, 40 * (float)System.Math.Sin(a)));
        }
        // The start line sits on Waypoint12 at the origin, the halfway line on Waypoint6, and the
        // checkpoint on Waypoint3; WrongWay is 10 behind the start.
        Trigger("StartLine", route, Vector3.zero);
        Trigger("HalfwayLine", route, new Vector3(80, 0, 0));
        Trigger("Checkpoint", route, new Vector3(40, 0, 40)).AddComponent<RacingPlayerWaypoint>().Index = 1;
        Trigger("WrongWay", route, new Vector3(0, 0, -10)).AddComponent<WrongTrigger>();
        return map;
    }

    static GameObject Vehicle(string name, Vector3 position)
    {
        GameObject v = Obj(name, null, position);
        // Each playable vehicle is tagged Player and starts with health 300.
        v.tag = "Player";
        v.AddComponent<Rigidbody>();
        v.AddComponent<BoxCollider>();
        Player player = v.AddComponent<Player>();
        player.MPlayerHealth = 300;
        v.AddComponent<CarControl>();
        v.AddComponent<ScoreSystem>();
        v.AddComponent<CarStarter>();
        v.AddComponent<CarVisuals>();
        v.AddComponent<CarDamage>();
        if (Mode == Mode.Racing) v.AddComponent<LapTrigger>();
        Transform audio = Obj("Audio", v.transform).transform;
        foreach (string source in new[] { "EngineStart", "Engine", "Transmission" })
            Obj(source, audio).AddComponent<AudioSource>().clip = Clip(source, source == "EngineStart" ? 1.5f : 1f);
        Obj("AudioStart", v.transform);
        Obj("Lights", v.transform);
        Obj("CoM", v.transform, new Vector3(0, 0.5f, 0));
        player.fire = Obj("Fire", v.transform);
        // The fire child is hidden when built.
        player.fire.SetActive(false);
        // The arrow is 2 above the vehicle and carries LookAtTargetSpot, with a Pointer renderer
        // at its own origin.
        Item("Pointer", Obj("Arrow", v.transform, new Vector3(0, 2, 0)).AddComponent<LookAtTargetSpot>().transform, Vector3.zero);
        if (Mode == Mode.Pickup) Item("Package", v.transform, Vector3.zero);
        return v;
    }

    static GameObject Spot<T>(float z) where T : Component
    {
        // The spot takes its component's type name, such as "TargetSpot".
        GameObject spot = Obj(typeof(T).Name, null, new Vector3(0, 0, z));
        spot.AddComponent<T>();
        Item("Image", spot.transform, Vector3.zero);
        return spot;
    }

    static void Sound()
    {
        GameObject go = Obj("SoundManager");
        go.AddComponent<AudioSource>();
        SoundManager sound = go.AddComponent<SoundManager>();
        // Each public field of type AudioClip on SoundManager gets a clip named after the field;
        // fields of other types are left as they are.
        foreach (FieldInfo f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(sound, Clip(f.Name));
    }

    static void Links()
    {
        LinkManager links = Add<LinkManager>("LinkManager");
        links.MoreGamesURL = "https://moregames.example";
        links.LogoURL = "https://studio.example";
        links.RateURLandroid = "market://details?id=example.parking";
        links.RateURLios = "itms-apps://apps.example/parking";
        links.y8 = Obj("Y8Logo");
        links.BratalinLogos = new[] { Obj("StudioLogo") };
    }

    static T Control<T>(Transform screen, string name, float x, float y, float width = 200, float height = 60, string text = null) where T : MenuControl
    {
        T control = Obj(name, screen).AddComponent<T>();
        control.Position = new Rect(x, y, width, height);
        // A button shows its own object name as text and takes textures by that name, such as
        // "RestartButton" and "RestartButtonTap".
        if (control is MenuButton button)
        {
            button.Text = name;
            button.Background = Texture(name);
            button.BackgroundTap = Texture(name + "Tap");
        }
        // The label text is null when none is passed.
        if (control is MenuText label) label.Text = text;
        return control;
    }

    static CameraManager.CamPostions Cam(float distance, float height)
    {
        return new CameraManager.CamPostions { camDistance = distance, camHeight = height };
    }

    static GameObject Item(string name, Transform parent, Vector3 position)
    {
        GameObject item = Obj(name, parent, position);
        // The Renderer is what the renderer shortcut, and so FadeScript, reaches.
        item.AddComponent<Renderer>();
        return item;
    }

    static GameObject Trigger(string name, Transform parent, Vector3 position)
    {
        GameObject trigger = Obj(name, parent, position);
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        return trigger;
    }

    static T Add<T>(string name) where T : Component
    {
        return Obj(name).AddComponent<T>();
    }

    /// <summary>An object at a position local to its parent.</summary>
    static GameObject Obj(string name, Transform parent = null, Vector3 position = default)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so the position is taken from the parent; with
        // no parent it is a world position.
        go.transform.parent = parent;
        go.transform.localPosition = position;
        return go;
    }

    static Texture2D Texture(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }

    static Texture2D[] Textures(params string[] names)
    {
        return names.Select(Texture).ToArray();
    }

    static AudioClip Clip(string name, float length = 1f)
    {
        // Clips are mono at 44100 samples a second: 1.5 seconds gives 66150 samples.
        return AudioClip.Create(name, (int)(length * 44100), 1, 44100, false);
    }
}

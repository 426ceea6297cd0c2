// The game scene (3) as its scene file holds it: SinglePlayerLevels with the mode manager and the truck prefabs, the career
// drop points, pause menu and shop, tutorial, weather, dialogue, sun, music, camera and dashboard. Levels and props: SceneGameLevels.cs.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The build order matters. Trucks come before GameModeManager, which takes them as arrays.
    /// Levels fills SinglePlayerLevels and the static level fields. Props runs last because it
    /// finds Main Camera, GameCanvas, Terrain and SinglePlayerLevels by name and wires those static
    /// fields.
    /// </summary>
    static void Game()
    {
        // Trucks in the garage's order (ChoosenCar); Trucks[3] is the scenario truck, its cargo on joints.
        GameObject[] trucks = new GameObject[4], multi = new GameObject[3];
        // Each garage truck and its multiplayer copy share model index i, so both get the same
        // stats from Truck.
        for (int i = 0; i < 3; i++)
        {
            trucks[i] = Truck("Truck" + i, i, false);
            multi[i] = Truck("TruckMulti" + i, i, true);
        }
        // The scenario truck reuses model 1's stats. Truck gives cargo joints only to an object
        // with this exact name.
        trucks[3] = Truck("ScenarioTruck", 1, false);
        RenderSettings.fogStartDistance = 5;
        RenderSettings.fogEndDistance = 600;
        // This one terrain goes to the mode manager and to the weather, and Props finds it again
        // by the name "Terrain".
        Terrain terrain = Add<Terrain>("Terrain");
        Add<PlayersCar>("PlayersSpecCar");

        // Commands' opponent and Props both find this object by this name.
        GameObject levels = Obj("SinglePlayerLevels");
        Levels(levels.transform);
        GameModeManager gm = levels.AddComponent<GameModeManager>();
        gm.Trucks = trucks;
        gm.TrucksMulti = multi;
        gm.myTerr = terrain;
        // Per level 0..13: the truck (-1: the player's own) and the cargo it carries (-1: none, no payout).
        gm.TrucksForScenarios = new[] { -1, -1, 3, 3, -1, -1, -1, 3, -1, 3, -1, 3, 3, -1 };
        // Both arrays hold 14 entries, one for each Level child that Levels builds. For example,
        // level 3 reads truck 3 and cargo 3.
        gm.TrailerForLevesOnScenario = new[] { -1, 1, 2, 3, -1, 0, 1, 2, 1, 0, -1, 2, 3, -1 };
        gm.CargoPriceList = new float[] { 500, 800, 1200, 2000 };
        gm.SpanwPos = new Transform[3];
        // Spawn points sit 60 apart on x: (0,1,-50), (60,1,-50), (120,1,-50).
        for (int i = 0; i < 3; i++)
        {
            gm.SpanwPos[i] = Obj("Spawn" + i).transform;
            gm.SpanwPos[i].position = new Vector3(60 * i, 1, -50);
        }

        // Career drop points: child 0 picks up, child 1 drops, child 2 marks the target.
        DropList drops = Add<DropList>("Drops");
        string[] points = { "Dock", "Farm", "Mill", "Quarry" };
        drops.DropPoints = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            Transform p = drops.DropPoints[i] = Obj(points[i], drops.transform).transform;
            // i % 2 and i / 2 place the four points on a grid 500 apart: Dock (0,0,0), Farm
            // (500,0,0), Mill (0,0,500), Quarry (500,0,500).
            p.position = new Vector3(500 * (i % 2), 0, 500 * (i / 2));
            // Pickup, Drop and Marker are created in this order, so they become children 0, 1 and
            // 2, and the marker starts hidden.
            Add<CareerAlan>("Pickup", p).TakeCargo = true;
            Add<CareerAlan>("Drop", p).DropCargo = true;
            Obj("Marker", p).SetActive(false);
        }

        // Props finds the camera by the exact name "Main Camera". The rcc camera component made
        // here is shared later by both rain engines.
        GameObject cam = Obj("Main Camera", null, "MainCamera");
        RCC_Camera rcc = cam.AddComponent<RCC_Camera>();
        // CabView is a separate root object. Only its transform is handed to CamScript.
        cam.AddComponent<CamScript>().myIn = Obj("CabView").transform;
        cam.AddComponent<UnityStandardAssets.Utility.SmoothFollow>();
        cam.AddComponent<AudioLowPassFilter>().enabled = false;
        Obj("Sun").AddComponent<Light>().gameObject.AddComponent<Languager>();
        Add<AudioSource>("Music_Player").gameObject.AddComponent<MusicPlayer>();
        Add<CarMapPointer>("CarMapPointer").transform.position = new Vector3(0, 258, 0);
        Transform tabe = Obj("TutoTabe").transform;
        Obj("PickupSign", tabe).SetActive(false);
        Obj("DropSign", tabe).SetActive(false);
        Transform chats = Obj("ChatTriggers").transform;
        // The two triggers stand at x 250, storm at z 0 and calm at z 500. Commands' enter and
        // stay can fire them by name.
        ChatTrigger storm = Add<ChatTrigger>("StormTrigger", chats), calm = Add<ChatTrigger>("CalmTrigger", chats);
        storm.Key = "Chat_Storm";
        storm.StartStorm = true;
        storm.transform.position = new Vector3(250, 0, 0);
        calm.Key = "Chat_Calm";
        calm.CalmStorm = true;
        calm.transform.position = new Vector3(250, 0, 500);

        GameObject canvas = Obj("GameCanvas");
        Transform c = canvas.transform;
        // InfoTexts index 0 is the career panel, which holds CargoPointText, and index 1 is the
        // scenario panel.
        gm.InfoTexts = new[] { Obj("CareerInfo", c), Obj("ScenarioInfo", c) };
        Label("CargoPointText", gm.InfoTexts[0].transform).gameObject.AddComponent<CargoPointText>();
        gm.RoomName = Label("RoomName", c);
        gm.SaveImage = Add<Image>("SaveIcon", c);
        // The save icon starts empty and fully transparent: fill 0, alpha 0.
        gm.SaveImage.fillAmount = 0;
        gm.SaveImage.color = new Color(1, 1, 1, 0);

        // Pause menu: child 0 the menu (labels named by their keys, then name and balance), child 1 the shop.
        GameObject pause = Obj("PauseMenu", c);
        GamePauseMenu menu = pause.AddComponent<GamePauseMenu>();
        pause.AddComponent<ReklamInterstitial>();
        Purchaser buyer = pause.AddComponent<Purchaser>();
        pause.AddComponent<Languager>();
        Transform items = Obj("Menu", pause.transform).transform;
        foreach (string k in new[] { "Paused", "Resume", "NextLevel", "MainMenu", "Restart", "Earnings", "Shop", "Driver", "Balance", "Name", "Money" })
            Label(k, items);
        menu.Multipler = Label("Multipler", items);
        menu.EarnedMoney = Label("EarnedMoney", items);
        // The menu and, below, the shop panel both start hidden under the active PauseMenu.
        items.gameObject.SetActive(false);
        Transform shop = Obj("ShopPanel", pause.transform).transform;
        // Fills keeps this order: requesting, loading, ready.
        shop.gameObject.AddComponent<FillBanners>().Fills = new[] { Obj("AdRequesting", shop), Obj("AdLoading", shop), Obj("AdReady", shop) };
        Obj("WatchAd", shop).AddComponent<PlayReward>();
        // These product objects have the same names as those under the garage's Shop.
        buyer.episode2 = Obj("Episode2", shop);
        buyer.Infit = Obj("InfiniteFuel", shop);
        buyer.ads = Obj("RemoveAds", shop);
        shop.gameObject.SetActive(false);

        // Tutorial steps: 0 go to a pickup, 1 paid, 2 deliver; each a popup its CloseParent fills and closes.
        Transform tuto = Add<TutoBrain>("Tutorials", c).transform;
        foreach (string k in new[] { "Tuto_Pickup", "Tuto_Paid", "Tuto_Deliver" })
        {
            Text t = Label(k, tuto);
            // Each Close child is given its own label and key. The label is then hidden until
            // shown.
            CloseParent close = Add<CloseParent>("Close", t.transform);
            close.MyText = t;
            close.Key = k;
            t.gameObject.SetActive(false);
        }

        WeatherControl weather = canvas.AddComponent<WeatherControl>();
        // Builds an opaque grey with equal channels: grey(0.4f) is (0.4, 0.4, 0.4, 1).
        Func<float, Color> grey = v => new Color(v, v, v);
        weather.Sky = new Material();
        weather.Possibilty = 100;
        weather.Fogs = new[] { grey(0.8f), grey(0.4f) };
        // Two fog greys and six ambient levels, stepping down from 0.9 to 0.2.
        weather.Ambients = new[] { grey(0.9f), grey(0.7f), grey(0.5f), grey(0.4f), grey(0.3f), grey(0.2f) };
        weather.Wind = Add<WindZone>("Wind");
        weather.Terra = terrain;
        weather.Rain = Add<AudioSource>("RainSound", c);
        weather.WindA = Add<AudioSource>("WindSound", c);
        weather.myRain = Add<RainFollow>("Rain");
        weather.myRain.gameObject.AddComponent<ParticleSystem>();
        weather.myRain.Cam = cam.transform;
        // Pass 0 builds outside rain from the RainDrop prefab with inCar false. Pass 1 builds
        // inside rain from RainDropIn with inCar true. Each engine gets its own prefab, uses its
        // own transform as RainBox, and shares the RCC camera.
        for (int i = 0; i < 2; i++)
        {
            GameObject drop = Engine.Prefab(i == 0 ? "RainDrop" : "RainDropIn");
            drop.tag = "RainDrop";
            drop.AddComponent<RawImage>();
            drop.AddComponent<BoxCollider>();
            drop.AddComponent<RainDrop>().inCar = i == 1;
            RainEngine e = Add<RainEngine>(i == 0 ? "RainOutside" : "RainInside", c);
            e.tag = "RainVoid";
            e.RainBox = e.transform;
            e.Raindrops = drop;
            e.Speed = 10;
            e.inCar = i == 1;
            e.myCam = rcc;
        }
        Add<Wiper>("Wiper", c);

        Text dialog = Label("DialogerText", c);
        dialog.gameObject.AddComponent<ChatBox>().Yazi = dialog;
        dialog.gameObject.AddComponent<Languager>();
        // ExitCab starts inactive under CloseDownInners, and EnterCab starts active under
        // OpenUpInners.
        Obj("ExitCab", Obj("CloseDownInners", c).transform).SetActive(false);
        Obj("EnterCab", Obj("OpenUpInners", c).transform);

        // Dashboard.
        Transform dash = Obj("Dashboard", c).transform;
        Lights lights = Add<Lights>("Lights", dash);
        // Four named textures in the order flasher off, flasher on, lights off, lights on.
        lights.flashes = Array.ConvertAll(new[] { "FlasherOff", "FlasherOn", "LightsOff", "LightsOn" }, n => new Texture { name = n });
        lights.flashImage = Add<RawImage>("FlasherIcon", dash);
        lights.lightTexture = Add<RawImage>("LightsIcon", dash);
        lights.Wiper = Add<RawImage>("WiperIcon", dash);
        Gears gears = Add<Gears>("Gears", dash);
        gears.gameObject.AddComponent<AudioSource>();
        gears.Clips = new[] { new AudioClip() };
        gears.Kanirt = new AudioClip();
        gears.Lists = new Transform[3];
        string[] gearNames = { "High", "Drive", "Reverse" };
        for (int i = 0; i < 3; i++)
        {
            gears.Lists[i] = Obj(gearNames[i], gears.transform).transform;
            // The gear lists sit 40 apart: High at y 40, Drive at 0, Reverse at -40.
            gears.Lists[i].localPosition = new Vector3(0, 40 - 40 * i, 0);
        }
        gears.MyChanger = Add<Image>("GearMarker", gears.transform);
        MobileInputs mobile = Add<MobileInputs>("MobileInputs", c);
        mobile.myWheel = Add<SteeringWheel>("SteeringWheel", mobile.transform);
        mobile.myInfoText = Label("InfoText", mobile.transform);
        Add<RectTransform>("fitToTop", mobile.transform);
        Add<RectTransform>("fitToBot", mobile.transform);
        // Each needle is an Ibreler with its MaxAngle and a Needle child. Speed and RPM get 240,
        // the wheel gets 30.
        Func<string, float, Ibreler> needle = (n, max) =>
        {
            Ibreler b = Add<Ibreler>(n, dash);
            b.MaxAngle = max;
            Obj("Needle", b.transform);
            return b;
        };
        needle("SpeedNeedle", 240).Speed = true;
        needle("RPMNeedle", 240).RPM = true;
        Ibreler wheel = needle("WheelNeedle", 30);
        wheel.Wheel = true;
        // The wheel needle's myWheel is a Rigidbody added to the steering wheel object.
        wheel.myWheel = mobile.myWheel.gameObject.AddComponent<Rigidbody>();
        FuelMeterGame fuel = Add<FuelMeterGame>("FuelMeterGame", dash);
        fuel.Meter = Obj("Bar", fuel.transform).transform;
        fuel.SpeedUI = Label("SpeedText", fuel.transform);
        Transform map = Obj("Map", c).transform;
        // Uniform scale 3 on the map.
        map.localScale = new Vector3(3, 3, 3);
        Add<MapOpClose>("MapButton", dash).Map = map;
        // Runs last, once every object it finds by name exists.
        Props();
    }

    // A truck prefab with the garage's stats for model i: body, controller, lights, wiper, dashboard lamp, gear stick, door,
    // cargo and camera settings; the multiplayer ones add the network parts and the map marker.
    static GameObject Truck(string name, int i, bool multi)
    {
        GameObject t = Engine.Prefab(name);
        Transform tr = t.transform;
        Rigidbody body = t.AddComponent<Rigidbody>();
        // This body is also the one the scenario truck's cargo joints connect to below.
        body.mass = 9000;
        t.AddComponent<BoxCollider>();
        RCC_CarControllerV3 rcc = t.AddComponent<RCC_CarControllerV3>();
        // Stats grow linearly with i: model 0 has torque 1200, steer 40, fuel 1, handling 0.3;
        // model 2 has 2000, 50, 2, 0.5. Garage uses the same formulas, and the two agree only
        // while both stay the same.
        rcc.engineTorque = 1200 + 400 * i;
        rcc.steerAngle = 40 + 5 * i;
        rcc.FuelConst = 1 + 0.5f * i;
        rcc.HandlingMult = 0.3f + 0.1f * i;
        CarControllerScript car = t.AddComponent<CarControllerScript>();
        Func<string, bool, LensFlares> lens = (n, beam) =>
        {
            LensFlares l = Add<LensFlares>(n, tr);
            l.gameObject.AddComponent<LensFlare>();
            l.multi = 1;
            // Only head lights get a Beam child, and it starts inactive.
            if (beam) Add<Light>("Beam", l.transform).gameObject.SetActive(false);
            return l;
        };
        car.Stops = new[] { lens("StopL", false), lens("StopR", false) };
        car.Flashers = new[] { lens("FlasherL", false), lens("FlasherR", false) };
        car.Lights = new[] { lens("HeadLightL", true), lens("HeadLightR", true) };
        Transform wiper = Add<AudioSource>("Wiper", tr).transform;
        wiper.gameObject.AddComponent<WiperSound>();
        // The blade hangs under Arm under the Wiper object.
        Add<ManWiper>("Blade", Obj("Arm", wiper).transform);
        car.WiperObjects = new[] { wiper };
        car.WipersMaxAngle = 90;
        Gostergeler lamp = Add<Gostergeler>("DashLamp", tr);
        lamp.gameObject.AddComponent<MeshRenderer>();
        lamp.closedColor = new Color(0.3f, 0.3f, 0.3f);
        lamp.openedColor = Color.green;
        Add<GearStick>("GearStick", tr).angles = new float[] { 15, 0, -15 };
        Dooring door = t.AddComponent<Dooring>();
        door.Door = Obj("Door", tr).transform;
        door.OpenAngle = 70;
        CargoLists cargo = t.AddComponent<CargoLists>();
        // Cargo multiplier is 1, 1.5 and 2 for models 0 to 2, the same as in Garage.
        cargo.CargoMultipler = 1 + 0.5f * i;
        cargo.Kasa = Obj("Kasa", tr);
        cargo.Kasa.SetActive(false);
        cargo.Cargos = new GameObject[4];
        // All four cargo slots start inactive.
        for (int k = 0; k < 4; k++)
        {
            GameObject g = cargo.Cargos[k] = Obj("Cargo" + k, tr);
            // Only ScenarioTruck's cargo gets a Rigidbody and a FixedJoint to the truck body.
            // Commands' break reads that joint's breakForce of 60000.
            if (name == "ScenarioTruck")
            {
                g.AddComponent<Rigidbody>();
                FixedJoint j = g.AddComponent<FixedJoint>();
                j.connectedBody = body;
                j.breakForce = 60000;
                g.AddComponent<AudioSource>();
                g.AddComponent<CargoJointer>();
            }
            g.SetActive(false);
        }
        RCC_CameraConfig config = t.AddComponent<RCC_CameraConfig>();
        // Follow camera distance 9 and height 3 on every truck.
        config.distance = 9;
        config.height = 3;
        // Only multiplayer trucks get the Photon parts and a map point coloured green or red.
        if (multi)
        {
            t.AddComponent<PhotonView>();
            t.AddComponent<RCC_PhotonNetwork>();
            CarPointMul point = Add<CarPointMul>("CarPointMul", tr);
            point.gameObject.AddComponent<PhotonView>();
            point.c1 = Color.green;
            point.c2 = Color.red;
            Add<MeshRenderer>("Point", point.transform);
        }
        return t;
    }
}

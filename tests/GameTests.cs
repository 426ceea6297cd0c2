// The game scene (3) as the host builds it, entered from the menu (scene 1, which holds rewardParent) as the game does.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its scene with Play's helpers and then drives it by commands given to Run
/// ("enter", "click", "key", "move", "set", "break", "frames"), asserting on PlayerPrefs, scene
/// objects and Time.timeScale.
/// </summary>
public class GameTests : Play
{
    // The menu's first run gives the player cargo 0 for the Dock; these tests start empty unless they say so.
    static void Menu(string mode = "Career")
    {
        // The menu scene is loaded first, so whatever it writes to PlayerPrefs is overwritten by
        // the lines below. Callers that want cargo or a pose set those keys after Menu and before
        // Load(3).
        Load(1);
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetInt("ChoosenCar", 1);
        PlayerPrefs.SetInt("CarBought", 1);
        PlayerPrefs.SetInt("TutoF", 1);
        // Without Infinity, gas burns fuel; GasBurnsFuelUnlessInfinite sets the key itself to
        // check both cases.
        PlayerPrefs.DeleteKey("Infinity");
        foreach (string k in new[] { "CargoNoS", "CargoPointS", "CargoNoM", "CargoPointM" }) PlayerPrefs.DeleteKey(k);
    }

    /// <summary>
    /// This is the usual Career entry: menu, then game scene 3, returning the spawned truck.
    /// </summary>
    static GameObject Career()
    {
        Menu();
        Load(3);
        return Player();
    }

    /// <summary>
    /// This gives null while nothing carries the Player tag, which the multiplayer tests rely on
    /// before a spawn point is free.
    /// </summary>
    static GameObject Player() { return GameObject.FindGameObjectWithTag("Player"); }

    /// <summary>
    /// This reads the private reklamObjesi field of the ReklamInterstitial on PauseMenu. Callers
    /// compare it by reference before and after an action and treat a different object as an
    /// interstitial having been shown.
    /// </summary>
    static object Interstitial() { return typeof(ReklamInterstitial).GetField("reklamObjesi", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<ReklamInterstitial>("PauseMenu")); }

    /// <summary>
    /// The pose and cargo keys are written before Load(3) so the spawn reads them. CargoNoS 2 must
    /// show child Cargo2 and hide Cargo0, and the Dock is hidden while cargo is carried.
    /// </summary>
    [Fact]
    public void CareerTruckSpawnsAtSavedPoseWithSavedCargo()
    {
        Menu();
        PlayerPrefs.SetFloat("PlayerPosXforCar", 10);
        PlayerPrefs.SetFloat("PlayerPosYforCar", 2);
        PlayerPrefs.SetFloat("PlayerPosZforCar", 20);
        PlayerPrefs.SetFloat("PlayerEUYforCar", 90);
        PlayerPrefs.SetInt("CargoNoS", 2);
        PlayerPrefs.SetString("CargoPointS", "Mill");
        Load(3);
        GameObject truck = Player();
        Assert.Equal("Truck1(Clone)", truck.name);
        Assert.Equal(new Vector3(10, 2, 20), truck.transform.position);
        // The angle is compared to 3 decimal places because eulerAngles comes back as a float
        // rebuilt from the rotation.
        Assert.Equal(90, truck.transform.eulerAngles.y, 3);
        Assert.True(Obj("Truck1(Clone)/Cargo2").activeSelf);
        Assert.False(Obj("Truck1(Clone)/Cargo0").activeSelf);
        RCC_Camera cam = Get<RCC_Camera>("Main Camera");
        Assert.Same(truck.transform, cam.playerCar);
        Assert.Equal(9, cam.TPSDistance);
        Assert.Equal("Mill", Text("CargoPointText"));
        Assert.False(Obj("Dock").activeSelf);
    }

    /// <summary>
    /// The balance starts at 1000 so that a payout can be read as the difference from 1000.
    /// </summary>
    static void Scenario(int level, int car = 1)
    {
        Menu("Scenario");
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("ChoosenCar", car);
        PlayerPrefs.SetInt("AccountBalance", 1000);
        Load(3);
    }

    [Fact]
    public void ScenarioLevelSpawnsItsTruckWithCargoOnAJoint()
    {
        // Level 3 must spawn at Level3/CareerBornPos, with only Level3 active and the cargo held
        // by a FixedJoint.
        Scenario(3);
        GameObject truck = Player();
        Assert.Equal("ScenarioTruck(Clone)", truck.name);
        Assert.Equal(Obj("Level3/CareerBornPos").transform.position, truck.transform.position);
        Assert.True(Obj("ScenarioTruck(Clone)/Cargo3").activeSelf);
        Assert.NotNull(Get<FixedJoint>("ScenarioTruck(Clone)/Cargo3"));
        Assert.True(Obj("Level3").activeSelf);
        Assert.False(Obj("Level2").activeSelf);
        Assert.False(Obj("Drops").activeSelf);
        Assert.Same(truck.transform, Get<RCC_Camera>("Main Camera").playerCar);
    }

    /// <summary>
    /// The shown text and the paid amount belong to each level and truck pair. Level 3 with car 1
    /// shows CR 3,000.00, and NextLevel then leaves 1000 + 3000 = 4000 in AccountBalance. Level 4
    /// with car 2 shows an empty text and pays 0.
    /// </summary>
    [Theory]
    [InlineData(3, 1, "CR 3,000.00", 3000)]
    [InlineData(1, 2, "CR 1,600.00", 1600)]
    [InlineData(4, 2, "", 0)]
    public void FinishShowsThePayoutByBonusAndNextLevelPaysIt(int level, int car, string shown, int pay)
    {
        Scenario(level, car);
        Run("enter Level" + level + "/LevelFinisher");
        Assert.Equal(shown, Text("EarnedMoney"));
        Assert.True(Obj("Menu/NextLevel").activeSelf && Obj("Menu/Earnings").activeSelf);
        Run("click PauseMenu GamePauseMenu.PauResu");
        Assert.Equal(0, Time.timeScale);
        // The "frames 1" lets the level requested through Application.LoadLevel take effect, since
        // the stub only records it as pending. Scene 2 is the loading scene.
        Run("click PauseMenu GamePauseMenu.NextLevel", "frames 1");
        Assert.Equal(1000 + pay, PlayerPrefs.GetInt("AccountBalance"));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void BrokenCargoJointFailsTheLevelAndLocksThePause()
    {
        Scenario(3);
        // Two frames after the joint breaks, the level is already marked failed but time still
        // runs. The pause comes later: it is still 1 after those 2 frames and 0 after 181 more.
        Run("break ScenarioTruck(Clone)/Cargo3", "frames 2");
        Assert.True(Get<GamePauseMenu>("PauseMenu").FailedScenario);
        Assert.Equal(1, Time.timeScale);
        Frames(181);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Obj("Menu/Restart").activeSelf);
        Assert.False(Obj("Menu/Resume").activeSelf);
        // PauResu cannot close a failed level's menu; it stays active with Restart shown instead
        // of Resume.
        Run("click PauseMenu GamePauseMenu.PauResu");
        Assert.True(Obj("PauseMenu/Menu").activeSelf);
    }

    [Fact]
    public void KeyKSavesThePoseAndTheIconFillsAndDrains()
    {
        Career();
        // The truck is moved to y 0, yet the saved Y asserted below is 0.5, not the raw move
        // target.
        Run("move Truck1(Clone) 30 0 40", "key k", "frames 1");
        Assert.Equal(30, PlayerPrefs.GetFloat("PlayerPosXforCar"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("PlayerPosYforCar"));
        Assert.Equal(40, PlayerPrefs.GetFloat("PlayerPosZforCar"));
        Image icon = Get<Image>("SaveIcon");
        // The save icon fills and then drains. After 20 frames the fill lies between 0.6 and 0.9;
        // after 80 frames it is empty and fillOrigin is back at 0.
        Frames(20);
        Assert.InRange(icon.fillAmount, 0.6f, 0.9f);
        Frames(60);
        Assert.Equal(0, icon.fillAmount);
        Assert.Equal(0, icon.fillOrigin);
    }

    [Fact]
    public void PickupLoadsARandomCargoForAnotherPoint()
    {
        // The cargo child shown is the one CargoNoS names. Each Drops child, and its third child
        // (index 2), is active only when its name equals the target. A pickup also saves the
        // truck's X position.
        GameObject truck = Career();
        Run("enter Dock/Pickup");
        string target = PlayerPrefs.GetString("CargoPointS");
        Assert.NotEqual("Dock", target);
        Assert.Equal(target, Text("CargoPointText"));
        Assert.True(Obj("Truck1(Clone)/Cargo" + PlayerPrefs.GetInt("CargoNoS")).activeSelf);
        foreach (Transform p in Obj("Drops").transform)
        {
            Assert.Equal(p.name == target, p.gameObject.activeSelf);
            Assert.Equal(p.name == target, p.GetChild(2).gameObject.activeSelf);
        }
        Assert.Equal(truck.transform.position.x, PlayerPrefs.GetFloat("PlayerPosXforCar"));
    }

    /// <summary>
    /// The target is chosen at random, so the pickup is repeated 20 times to make hitting Farm
    /// itself likely if that were possible.
    /// </summary>
    [Fact]
    public void PickupNeverTargetsItsOwnPoint()
    {
        Career();
        for (int i = 0; i < 20; i++)
        {
            // Each try clears CargoNoS and reopens all drops first, returning the scene to the
            // no-cargo state a pickup starts from.
            PlayerPrefs.DeleteKey("CargoNoS");
            Get<DropList>("Drops").OpenAll();
            Run("enter Farm/Pickup");
            Assert.NotEqual("Farm", PlayerPrefs.GetString("CargoPointS"));
        }
    }

    [Fact]
    public void DropAtTheTargetShowsEarningsPausesAndSaves()
    {
        // This starts with cargo 0 bound for Farm, as if picked up earlier.
        Menu();
        PlayerPrefs.SetInt("CargoNoS", 0);
        PlayerPrefs.SetString("CargoPointS", "Farm");
        Load(3);
        object ad = Interstitial();
        Run("enter Farm/Drop");
        Assert.Equal("CR 750.00", Text("EarnedMoney"));
        Assert.Equal("Truck Bonus x1.5", Text("Multipler"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Obj("PauseMenu/Menu").activeSelf);
        // A delivery removes both cargo keys but keeps the saved pose.
        Assert.False(PlayerPrefs.HasKey("CargoNoS") || PlayerPrefs.HasKey("CargoPointS"));
        Assert.True(PlayerPrefs.HasKey("PlayerPosXforCar"));
        Assert.False(Obj("Truck1(Clone)/Cargo0").activeSelf);
        foreach (Transform p in Obj("Drops").transform)
            Assert.True(p.gameObject.activeSelf && !p.GetChild(2).gameObject.activeSelf);
        Assert.Equal("", Text("CargoPointText"));
        // A new interstitial reference means one was shown after the delivery.
        Assert.NotSame(ad, Interstitial());
    }

    [Fact]
    public void DropCountsOnlyAtTheTarget()
    {
        Menu();
        PlayerPrefs.SetInt("CargoNoS", 0);
        PlayerPrefs.SetString("CargoPointS", "Farm");
        Load(3);
        // Drops at two points that are not the target must change nothing.
        Run("enter Dock/Drop", "enter Mill/Drop");
        // The default of -1 tells a deleted key apart from a kept 0: -1 would mean the cargo was
        // cleared.
        Assert.Equal(0, PlayerPrefs.GetInt("CargoNoS", -1));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Obj("Truck1(Clone)/Cargo0").activeSelf);
    }

    [Fact]
    public void NewCareerPlayerGetsTutorialStepsInsteadOfAds()
    {
        // Without TutoF, a Career run shows the tutorial steps.
        Menu();
        PlayerPrefs.DeleteKey("TutoF");
        Load(3);
        Frames(1);
        Assert.True(Obj("Tutorials/Tuto_Pickup").activeSelf);
        Assert.Equal("Drive to the pickup point on the map to load your cargo.", Text("Tuto_Pickup"));
        Assert.True(Obj("TutoTabe/PickupSign").activeSelf);
        object ad = Interstitial();
        Run("enter Dock/Pickup", "frames 1");
        Assert.True(Obj("Tuto_Deliver").activeSelf);
        Assert.Equal("Cargo loaded! Take it to the drop point shown on the map.", Text("Tuto_Deliver"));
        // The same reference means no interstitial was shown during the tutorial pickup. The
        // pickup also writes TutoF.
        Assert.Same(ad, Interstitial());
        Assert.True(PlayerPrefs.HasKey("TutoF"));
        // timeScale is forced to 0 first so that Close setting it back to 1 can be seen.
        Time.timeScale = 0;
        Run("click Tuto_Deliver/Close CloseParent.Close");
        Assert.False(Obj("Tuto_Deliver").activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseMenuPausesShowsLabelsAndResumes()
    {
        Menu();
        PlayerPrefs.SetString("NickName", "Ali");
        PlayerPrefs.SetInt("AccountBalance", 1234);
        Load(3);
        Run("click PauseMenu GamePauseMenu.PauResu");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Obj("PauseMenu/Menu").activeSelf);
        Assert.True(Obj("Menu/Resume").activeSelf);
        Assert.False(Obj("Menu/NextLevel").activeSelf);
        // The pause menu's children carry these texts in this order, index 0 to 10. A balance of
        // 1234 is shown as "CR 1,234.00".
        string[] shown = { "Game Paused", "Resume", "Next Level", "Main Menu", "Restart", "Earnings", "Shop", "Driver", "Balance", "Ali", "CR 1,234.00" };
        for (int i = 0; i < shown.Length; i++) Assert.Equal(shown[i], Obj("PauseMenu/Menu").transform.GetChild(i).GetComponent<Text>().text);
        Run("click PauseMenu GamePauseMenu.PauResu");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Obj("PauseMenu/Menu").activeSelf);
        // Restart stores LoadLevel 2 and opens loading scene 2. GarageTests shows the loading
        // scene then loads LoadLevel + 1, here 3, the game scene.
        Run("click PauseMenu GamePauseMenu.Restart", "frames 1");
        Assert.Equal(2, PlayerPrefs.GetInt("LoadLevel"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void NextLevelWithoutATruckOpensTheGarage()
    {
        Career();
        PlayerPrefs.DeleteKey("CarBought");
        // Without CarBought, NextLevel stores LoadLevel 3. The loading scene then opens scene 4,
        // the garage that GarageTests loads.
        Run("click PauseMenu GamePauseMenu.NextLevel", "frames 1");
        Assert.Equal(3, PlayerPrefs.GetInt("LoadLevel"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MultiPauseKeepsTimeAndMainMenuSavesAndLeavesTheRoom()
    {
        PhotonNetwork.CreateRoom("Road");
        Menu("Multi");
        Load(3);
        // The 310 frames give the multiplayer spawn time to place the truck before it is read.
        Frames(310);
        GameObject truck = Player();
        Run("click PauseMenu GamePauseMenu.PauResu");
        // In Multi mode pausing leaves timeScale at 1.
        Assert.Equal(1, Time.timeScale);
        // MainMenu saves the pose under the Mul keys, leaves the room and stores LoadLevel 0. The
        // loading scene (scene 2) only appears after the next frame.
        Run("click PauseMenu GamePauseMenu.MainMenu");
        Assert.Equal(truck.transform.position.x, PlayerPrefs.GetFloat("PlayerPosXforMul"));
        Assert.False(PhotonNetwork.inRoom);
        Assert.Equal(0, PlayerPrefs.GetInt("LoadLevel"));
        Frames(1);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void LightsFlashersAndWipers()
    {
        Career();
        // The first frame lets the scene start before the buttons are used.
        Run("frames 1", "click Lights Lights.HeadLights", "frames 2");
        Assert.True(Obj("HeadLightL/Beam").activeSelf);
        Assert.Equal(1.3f, Get<LensFlares>("HeadLightL").multi, 3);
        Assert.Equal("LightsOn", Get<RawImage>("LightsIcon").texture.name);
        Assert.Equal(Color.green, Get<MeshRenderer>("DashLamp").material.color);
        // Flashers blink. After 2 frames the flare is at 1.5 with the on icon; 36 frames later it
        // is back to 1 with the off icon.
        Run("click Lights Lights.Flashers", "frames 2");
        Assert.Equal(1.5f, Get<LensFlares>("FlasherL").multi);
        Assert.Equal("FlasherOn", Get<RawImage>("FlasherIcon").texture.name);
        Frames(36);
        Assert.Equal(1, Get<LensFlares>("FlasherL").multi);
        Assert.Equal("FlasherOff", Get<RawImage>("FlasherIcon").texture.name);
        // The first Wipers click starts the arm (20 to 40 degrees after 10 frames) and its sound.
        // The second click stops the sound within 60 frames and turns the icon white again.
        Run("click Lights Lights.Wipers", "frames 10");
        Assert.Equal(Color.green, Get<RawImage>("WiperIcon").color);
        Assert.InRange(Obj("Wiper/Arm").transform.localEulerAngles.z, 20, 40);
        Assert.True(Get<AudioSource>("Truck1(Clone)/Wiper").isPlaying);
        Run("click Lights Lights.Wipers", "frames 60");
        Assert.False(Get<AudioSource>("Truck1(Clone)/Wiper").isPlaying);
        Assert.Equal(Color.white, Get<RawImage>("WiperIcon").color);
    }

    [Fact]
    public void GearsShiftOnlyWithoutGas()
    {
        GameObject truck = Career();
        RCC_CarControllerV3 car = truck.GetComponent<RCC_CarControllerV3>();
        Image marker = Get<Image>("GearMarker");
        Run("frames 1", "click Gears Gears.Reverse");
        Assert.Equal(-1, car.direction);
        Assert.Equal(Color.magenta, marker.color);
        Assert.Equal(Obj("Gears/Reverse").transform.position, marker.transform.position);
        // While gasInput is 1, a gear click is ignored, so direction stays -1 from Reverse.
        Run("set Truck1(Clone) RCC_CarControllerV3.gasInput 1", "click Gears Gears.Drive");
        Assert.Equal(-1, car.direction);
        // High drives forward on all wheels, including the extra rear colliders; Drive returns to
        // rear-wheel drive.
        Run("set Truck1(Clone) RCC_CarControllerV3.gasInput 0", "click Gears Gears.High");
        Assert.Equal(1, car.direction);
        Assert.Equal(RCC_CarControllerV3.WheelType.AWD, car._wheelTypeChoise);
        Assert.True(car.applyEngineTorqueToExtraRearWheelColliders);
        Run("click Gears Gears.Drive");
        Assert.Equal(RCC_CarControllerV3.WheelType.RWD, car._wheelTypeChoise);
        Assert.Equal(Color.green, marker.color);
    }

    [Fact]
    public void CameraSwitchMapToggleAndPointer()
    {
        Career();
        Transform cam = Obj("Main Camera").transform;
        // Key c toggles between the cab view (camera parented to CabView, low-pass filter on,
        // follow off) and the free camera with no parent.
        Run("key c", "frames 1");
        Assert.Same(Obj("CabView").transform, cam.parent);
        Assert.True(Get<AudioLowPassFilter>("Main Camera").enabled);
        Assert.False(Get<UnityStandardAssets.Utility.SmoothFollow>("Main Camera").enabled);
        Assert.True(Obj("CloseDownInners/ExitCab").activeSelf);
        Assert.False(Obj("OpenUpInners/EnterCab").activeSelf);
        Run("key c", "frames 1");
        Assert.Null(cam.parent);
        Assert.True(Obj("OpenUpInners/EnterCab").activeSelf);
        // The map starts at scale 3; each Maper click toggles it to zero and back.
        Run("click MapButton MapOpClose.Maper");
        Assert.Equal(Vector3.zero, Obj("Map").transform.localScale);
        Run("click MapButton MapOpClose.Maper");
        Assert.Equal(new Vector3(3, 3, 3), Obj("Map").transform.localScale);
        Run("move Truck1(Clone) 40 0 70", "frames 1");
        // The pointer follows the truck's X and Z but sits at height 258 whatever the truck's
        // height.
        Assert.Equal(new Vector3(40, 258, 70), Obj("CarMapPointer").transform.position);
    }

    [Fact]
    public void GaugesFollowTheTruck()
    {
        Career();
        // A speed of 55 is shown as "110" with the needle at 60 degrees; an angular velocity of 2
        // about Z puts the wheel needle at 60 degrees. Three frames let the gauges update.
        Run("set Truck1(Clone) RCC_CarControllerV3.speed 55", "set Truck1(Clone) RCC_CarControllerV3.engineRPM 3500",
            "set SteeringWheel Rigidbody.angularVelocity 0 0 2", "frames 3");
        Assert.Equal(60, Obj("SpeedNeedle/Needle").transform.localEulerAngles.z, 2);
        Assert.InRange(Obj("RPMNeedle/Needle").transform.localEulerAngles.z, 1, 120);
        Assert.Equal(60, Obj("WheelNeedle/Needle").transform.localEulerAngles.z, 2);
        Assert.Equal("110", Text("SpeedText"));
        // The fuel bar's X scale is the fuel fraction, for example 50 fuel gives 0.5.
        Assert.Equal(PlayerPrefs.GetFloat("Fuel") / 100, Obj("FuelMeterGame/Bar").transform.localScale.x, 3);
    }

    [Theory]
    [InlineData(0, 48.5f)]
    [InlineData(1, 50f)]
    public void GasBurnsFuelUnlessInfinite(int infinity, float left)
    {
        Menu();
        PlayerPrefs.SetFloat("Fuel", 50);
        PlayerPrefs.SetInt("Infinity", infinity);
        Load(3);
        // Sixty frames at full gas burn 1.5 fuel, 50 to 48.5, unless Infinity is 1.
        Run("frames 1", "set Truck1(Clone) RCC_CarControllerV3.gasInput 1", "frames 60");
        Assert.Equal(left, PlayerPrefs.GetFloat("Fuel"), 3);
    }

    [Fact]
    public void RewardedAdAddsFuelUpTo100()
    {
        Menu();
        PlayerPrefs.SetFloat("Fuel", 40);
        Load(3);
        // The two frames after OpenShop let the rewarded ad report ready.
        Run("frames 1", "click PauseMenu GamePauseMenu.OpenShop", "frames 2");
        Assert.True(Obj("ShopPanel/AdReady").activeSelf);
        Assert.False(Obj("ShopPanel/AdLoading").activeSelf);
        Run("click WatchAd PlayReward.PlayRewardAds");
        // Each watched ad adds 25 fuel, capped at 100: 40 to 65, then 90, then 115 limited to 100.
        // The truck's FuelLeft is updated with the stored value.
        Assert.Equal(65, PlayerPrefs.GetFloat("Fuel"));
        Assert.Equal(65, Player().GetComponent<RCC_CarControllerV3>().FuelLeft);
        Assert.False(Obj("ShopPanel").activeSelf);
        foreach (float fuel in new[] { 90f, 100f })
        {
            Run("click PauseMenu GamePauseMenu.OpenShop", "frames 2", "click WatchAd PlayReward.PlayRewardAds");
            Assert.Equal(fuel, PlayerPrefs.GetFloat("Fuel"));
        }
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(2, false)]
    public void InterstitialAfterPickupUnlessAdsRemovedAndSignInLogs(int ads, bool shown)
    {
        StringWriter log = new StringWriter();
        TextWriter was = Console.Out;
        // Console output is captured during the menu's sign-in to check its log line. The finally
        // block restores the console even if Menu throws.
        Console.SetOut(log);
        try { Menu(); }
        finally { Console.SetOut(was); }
        Assert.Contains("Login failed for some reason", log.ToString());
        // With ADS set to 2 no interstitial follows a pickup; with 0 one does.
        PlayerPrefs.SetInt("ADS", ads);
        Load(3);
        object ad = Interstitial();
        Run("enter Dock/Pickup");
        // Here != compares references, so true means the interstitial object was replaced.
        Assert.Equal(shown, ad != Interstitial());
    }

    [Fact]
    public void DeclinedPurchaseGivesNothing()
    {
        Career();
        // A declined remove_ads purchase closes the shop, writes no ADS key and leaves the
        // RemoveAds button shown.
        Run("click PauseMenu GamePauseMenu.OpenShop", "click PauseMenu GamePauseMenu.Purchaser remove_ads");
        Assert.False(Obj("ShopPanel").activeSelf);
        Assert.False(PlayerPrefs.HasKey("ADS"));
        Assert.True(Obj("RemoveAds").activeSelf);
    }

    [Fact]
    public void MultiplayerTruckSpawnsAwayFromOpponentsAndSyncs()
    {
        PhotonNetwork.CreateRoom("Road");
        Menu("Multi");
        // The saved spawn (0, 0, -50) is 5 units from the opponent added below, so no truck
        // appears until that opponent moves away to z -100.
        PlayerPrefs.SetFloat("PlayerPosXforMul", 0);
        PlayerPrefs.SetFloat("PlayerPosZforMul", -50);
        Load(3);
        Assert.Equal("GAME : Road", Text("RoomName"));
        GameObject other = PhotonNetwork.AddOpponent("TruckMulti0", new Vector3(5, 0, -50), Quaternion.identity);
        Frames(330);
        Assert.Null(Player());
        Run("move TruckMulti0(Clone) 0 0 -100", "frames 2");
        GameObject truck = Player();
        // The spawned name follows ChoosenCar 1.
        Assert.Equal("TruckMulti1(Clone)", truck.name);
        Assert.Equal("Opponet", other.tag);
        // Changes made on the opponent's owner copy must reach the local copy within 2 frames: its
        // lights, and its cargo shown through UseCargo.
        GameObject owner = Obj("TruckMulti0(Clone) (owner)");
        owner.GetComponent<CarControllerScript>().LightsOn = true;
        owner.GetComponent<CargoLists>().CargoNo = 2;
        owner.GetComponent<CargoLists>().UseCargo();
        Run("move TruckMulti1(Clone) 20 0 30", "frames 2");
        Assert.True(other.GetComponent<CarControllerScript>().LightsOn);
        Assert.True(other.transform.Find("Cargo2").gameObject.activeSelf);
        // The local map point is green and the opponent's red, both at height 258.
        Assert.Equal(new Vector3(20, 258, 30), truck.transform.Find("CarPointMul").position);
        Assert.Equal(Color.green, truck.transform.Find("CarPointMul/Point").GetComponent<MeshRenderer>().material.color);
        Assert.Equal(Color.red, other.transform.Find("CarPointMul/Point").GetComponent<MeshRenderer>().material.color);
        Run("enter Dock/Pickup");
        // In Multi mode a pickup writes the M cargo keys, not the S ones.
        Assert.True(PlayerPrefs.HasKey("CargoNoM") && PlayerPrefs.HasKey("CargoPointM"));
        Assert.False(PlayerPrefs.HasKey("CargoNoS"));
    }

    [Fact]
    public void MultiplayerTruckNeverSpawnsOnAnOccupiedPoint()
    {
        for (int seed = 0; seed < 10; seed++)
        {
            // Reset clears the previous iteration's room and opponents.
            PhotonNetwork.Reset();
            PhotonNetwork.CreateRoom("Road");
            Menu("Multi");
            // The seed is set after Menu and before Load(3) so that each iteration varies the
            // spawn choice.
            UnityEngine.Random.InitState(seed);
            Load(3);
            PhotonNetwork.AddOpponent("TruckMulti0", new Vector3(0, 1, -50), Quaternion.identity);
            PhotonNetwork.AddOpponent("TruckMulti0", new Vector3(60, 1, -50), Quaternion.identity);
            Frames(330);
            GameObject truck = Player();
            // With opponents at x 0 and x 60, the truck either has not spawned or stands at x 120.
            Assert.True(truck == null || truck.transform.position.x == 120, seed + ": " + (truck ? truck.transform.position.ToString() : ""));
        }
    }

    [Fact]
    public void StormAndCalmByKeys()
    {
        Career();
        WeatherControl weather = Get<WeatherControl>("GameCanvas");
        // Key v starts the coloring and rain; about 610 frames later the storm is on and fog ends
        // before 600.
        Run("key v", "frames 1");
        Assert.True(weather.Coloring);
        Assert.True(weather.Rain.isPlaying);
        Frames(610);
        Assert.True(weather.Storm);
        Assert.True(RenderSettings.fogEndDistance < 600);
        Frames(120);
        GameObject drop = Obj("RainDrop(Clone)");
        // A rain drop entering the wiper trigger is destroyed.
        Run("enter GameCanvas/Wiper RainDrop(Clone)", "frames 1");
        Assert.True(drop == null);
        ParticleSystem rain = Get<ParticleSystem>("Rain");
        Frames(200);
        Assert.Equal(500, rain.maxParticles);
        // Key b calms the storm within 1210 frames. The rain then fades to 0 particles and stops,
        // and the sky blend returns to 0.
        Run("key b", "frames 1210");
        Assert.False(weather.Storm);
        Frames(300);
        Assert.Equal(0, rain.maxParticles);
        Assert.False(weather.Rain.isPlaying);
        Assert.Equal(0, weather.Sky.GetFloat("_Blend"));
    }

    [Fact]
    public void ChatTriggerTypesItsLineOnceAndStartsTheStorm()
    {
        Career();
        Run("enter StormTrigger", "frames 5");
        string line = "Dark clouds ahead. Looks like a storm is coming.";
        // After 5 frames only part of the line is typed, and the shown text must be a prefix of
        // the line.
        Assert.InRange(Text("DialogerText").Length, 1, line.Length - 1);
        Assert.StartsWith(Text("DialogerText"), line);
        Frames(60);
        Assert.Equal(line, Text("DialogerText"));
        Assert.True(Get<WeatherControl>("GameCanvas").Coloring);
        // The text is cleared and the trigger entered again; it stays empty, so the line is typed
        // only once.
        Get<Text>("DialogerText").text = "";
        Run("enter StormTrigger", "frames 60");
        Assert.Equal("", Text("DialogerText"));
    }
}

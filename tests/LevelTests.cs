// Scenario levels of the game scene (finish, fail, the scripted levels) and the scene's props.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    // Scenario level n as the game reaches it: the menu (it keeps rewardParent), then the game scene.
    static RCC_CarControllerV3 Level(int n, int quality = 3)
    {
        // The menu is loaded before the prefs are written because its first-start setup stores its
        // own Quality (3 on the default device in MenuTests), so writing earlier would be
        // overwritten; scene 3 then reads Mode, Level and Quality as set here.
        Load(1);
        PlayerPrefs.SetString("Mode", "Scenario");
        PlayerPrefs.SetInt("Level", n);
        PlayerPrefs.SetInt("Quality", quality);
        Load(3);
        // One frame beyond the one Load already runs, so the game scene has updated once before
        // the player is looked up.
        Frames(1);
        // The player truck is found by its tag, so each call returns the truck of the scene that
        // was just built.
        return GameObject.FindWithTag("Player").GetComponent<RCC_CarControllerV3>();
    }

    /// <summary>
    /// Looked up on every access, so after Level reloads the game scene this gives the new scene's
    /// pause menu, not a stale one.
    /// </summary>
    static GamePauseMenu Menu { get { return Get<GamePauseMenu>("PauseMenu"); } }
    static bool On(string path) { return Obj(path).activeInHierarchy; }
    static Vector3 Pos(string path) { return Obj(path).transform.position; }
    /// <summary>
    /// Accepts want ±0.01; on Euler angles this does not wrap, so Near(0, a) accepts 0 to 0.01 but
    /// not 359.995.
    /// </summary>
    static void Near(float want, float got) { Assert.InRange(got, want - 0.01f, want + 0.01f); }

    [Fact]
    public void FinisherShowsTheEarningsAndPauses()
    {
        Level(1);
        // With CareerBornPos as the entering collider the finisher must not react; only the
        // one-path enter below finishes the level.
        Run("enter Level1/LevelFinisher Level1/CareerBornPos");
        Assert.False(Menu.GamePaused);
        Run("enter Level1/LevelFinisher");
        Assert.True(Menu.FinishedScenario);
        // A time scale of 0 is how the finished level pauses the game.
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("Menu/NextLevel") && !On("Menu/Resume"));
        // The level 1 reward is 800, shown with two decimals after the CR prefix.
        Assert.Equal("CR 800.00", Text("EarnedMoney"));
    }

    [Fact]
    public void FailerStopsTheTruckPausesAfterThreeSecondsAndBlocksTheFinish()
    {
        RCC_CarControllerV3 car = Level(2);
        Run("enter Level2/LevelFailer");
        // The truck loses control at once on the fail trigger, but the menu waits.
        Assert.False(car.canControl);
        Frames(170);
        // 170 frames is too early and 185 frames is enough, which brackets the delay before the
        // fail menu pauses the game.
        Assert.False(Menu.GamePaused);
        Frames(15);
        Assert.True(Menu.FailedScenario && On("Menu/Restart") && !On("Menu/NextLevel"));
        // A level that has already failed ignores the finisher, so FinishedScenario stays false.
        Run("enter Level2/LevelFinisher");
        Assert.False(Menu.FinishedScenario);
    }

    [Fact]
    public void Level4BlastThrowsTheRocks()
    {
        Level(4);
        Run("enter L4Expo");
        Rigidbody rock = Get<Rigidbody>("Rock0");
        Assert.False(rock.isKinematic);
        // The blast throws the rock along negative x faster than 10 units per second, and shows
        // the explosion and plays its sound in the same step.
        Assert.True(rock.velocity.x < -10 && On("L4Expo/Explosion") && Get<AudioSource>("L4Expo").isPlaying);
    }

    [Fact]
    public void Level6TrapsFallAndABarrelHitFailsTwoSecondsLater()
    {
        Level(6);
        Run("enter L6Traps");
        Assert.False(Get<Rigidbody>("Log1").isKinematic);
        Assert.True(On("Fall"));
        Run("enter L6Barrels");
        // The barrel explosion's force is fixed at 100000, which lifts the barrels upward faster
        // than 10 units per second.
        Assert.Equal(100000, Get<UnityStandardAssets.Effects.ExplosionPhysicsForce>("L6Barrels/Explosion").explosionForce);
        Assert.True(Get<Rigidbody>("L6Barrels").velocity.y > 10 && !Get<RCC_Camera>("Main Camera").enabled);
        // As with the failer, the failure is delayed: still unpaused after 110 frames, failed and
        // paused by 125.
        Frames(110);
        Assert.False(Menu.GamePaused);
        Frames(15);
        Assert.True(Menu.FailedScenario && Menu.GamePaused);
    }

    [Fact]
    public void Level5BridgeLowersWhenTheTruckStopsOnTheMark()
    {
        Level(4);
        // Level 4 is built first to show that no Bridge-tagged object exists there; the bridge
        // belongs to level 5 only.
        Assert.Null(GameObject.FindWithTag("Bridge"));
        RCC_CarControllerV3 car = Level(5);
        // Crate2 becomes active within six frames of the level starting.
        Frames(6);
        Assert.True(On("Cargos/Crate2"));
        // The truck is placed 0.3 along z from the mark, close enough to count as stopped on it.
        car.transform.position = Pos("L5Yanas") + new Vector3(0, 0, 0.3f);
        Frames(1);
        // One frame on the mark takes control away, disables the follow camera and moves the
        // camera to LookPos.
        Assert.False(car.canControl || Get<RCC_Camera>("Main Camera").enabled);
        Assert.Equal(Pos("LookPos"), Pos("Main Camera"));
        // Eklem1 starts without a hinge; after 600 frames the deck's x angle is within 0.01 of 0,
        // the level is finished and pays 500.
        Assert.Null(Get<HingeJoint>("Eklem1"));
        Frames(600);
        Near(0, Obj("Eklem1/Deck").transform.localEulerAngles.x);
        Assert.True(Menu.FinishedScenario && Menu.GamePaused);
        Assert.Equal("CR 500.00", Text("EarnedMoney"));
    }

    [Fact]
    public void Level7LightningStrikesThenLevel8SwapsTheCargo()
    {
        RCC_CarControllerV3 car = Level(7);
        Run("enter Level7Lightning");
        // 61 frames after the trigger the strike lands: the sun is raised to 100 and the lightning
        // clone sits at the truck's position.
        Frames(61);
        Assert.False(car.canControl);
        Assert.Equal(100, Get<Light>("Sun").intensity);
        Assert.Equal(car.transform.position, Pos("Lightning(Clone)"));
        Frames(15);
        // 15 frames later the sun is back to 1 and the camera's field of view is wider than 60.
        Assert.Equal(1, Get<Light>("Sun").intensity);
        Assert.True(Get<Camera>("Main Camera").fieldOfView > 60);
        Frames(300);
        Assert.True(Menu.FinishedScenario);

        // Level reloads through the menu, so the truck reference is replaced by level 8's truck.
        car = Level(8);
        Run("enter L8KargoChanger");
        Rigidbody body = car.GetComponent<Rigidbody>();
        // The swap freezes the truck as kinematic and shows smoke at once.
        Assert.True(body.isKinematic && On("Smoke"));
        Frames(61);
        // After 61 frames the truck is moved to T1, carries cargo 3 with its Cargo3 child active,
        // and the T1 marker and Doklumler are gone.
        Assert.Equal(Pos("T1"), car.transform.position);
        Assert.Equal(3, car.GetComponent<CargoLists>().CargoNo);
        Assert.True(car.transform.Find("Cargo3").gameObject.activeSelf && !On("T1/Marker"));
        Assert.Null(GameObject.Find("Doklumler"));
        Frames(60);
        // After 60 more frames the truck is released from kinematic and the fade panel has been
        // destroyed.
        Assert.False(body.isKinematic);
        Assert.Null(GameObject.Find("FadePanel"));
    }

    [Fact]
    public void Level10TurretShootsWithMusicUntilItsOffSwitch()
    {
        Level(10);
        AudioSource music = Get<AudioSource>("Music_Player");
        Run("enter L10Olaylar");
        Frames(61);
        // 61 frames after the trigger the ambush is active and the music plays above 0.2 volume.
        Assert.True(On("Ambush3") && music.isPlaying && music.volume > 0.2f);
        Run("enter Bullet(Clone)");
        Frames(1);
        // A bullet entering spawns a Smash0 clone and a temporary "One shot audio" source, as
        // AudioSource.PlayClipAtPoint creates.
        Assert.NotNull(GameObject.Find("Smash0(Clone)"));
        Assert.True(Get<AudioSource>("One shot audio").isPlaying);
        // The off switch stops the turret firing and the second trigger opens the gate; the music
        // has stopped within 120 frames.
        Run("enter L10TurKapa", "enter L10ChildAc");
        Assert.False(Get<TurretScript>("Turret").Fire);
        Assert.True(On("Gate"));
        Frames(120);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void Level11CountdownFillsDownThenFails()
    {
        Level(11);
        Run("enter L11Expo");
        // After 600 frames the blood bar is at half (±0.01), with the runner and fire active and
        // the game not yet paused.
        Frames(600);
        Near(0.5f, Get<Image>("Blood").fillAmount);
        Assert.True(On("Runner") && On("L11Expo/Fire"));
        Assert.False(Menu.GamePaused);
        // 1201 frames in all after the trigger the countdown has failed the level and paused it.
        Frames(601);
        Assert.True(Menu.FailedScenario && Menu.GamePaused);
    }

    [Fact]
    public void Level13BlastsThenTheClosingCutsceneFinishes()
    {
        RCC_CarControllerV3 car = Level(13);
        // The level's failer stays disabled until the blast trigger enables it 61 frames later.
        Assert.False(Get<LevelFailer>("Level13/LevelFailer").enabled);
        Run("enter L13Patlangac");
        Frames(61);
        Assert.NotNull(GameObject.Find("Blast(Clone)"));
        Assert.True(Get<LevelFailer>("Level13/LevelFailer").enabled);
        Run("enter L13Atlangac");
        // The closing cutscene slows time to 0.7 and places the truck at CarTut and the camera at
        // CamTut.
        Assert.Equal(0.7f, Time.timeScale);
        Assert.Equal(Pos("CarTut"), car.transform.position);
        Assert.Equal(Pos("CamTut"), Pos("Main Camera"));
        Frames(1300);
        // After 1300 frames the bottom line has reached x 1011, the end panel and text have faded
        // in, and the level is finished and paused.
        Assert.Equal(1011, Pos("LineBottom").x);
        Assert.True(Get<Image>("EndPanel").color.a > 0.9f && Get<Text>("EndOf").color.a > 0.5f);
        Assert.True(Menu.FinishedScenario && Menu.GamePaused);
    }

    [Fact]
    public void MudSticksToTheSpinningWheelRutsAndPuddlesSinkAndTheTerrainComesBack()
    {
        Level(0);
        // A clump touches the wheel collider, and the rut and puddle each see the wheel enter or
        // stay.
        Run("enter MudClump Tractor/WheelL/Col", "enter MudRut Tractor/WheelL", "stay MudRut Tractor/WheelL", "stay Puddle Tractor/WheelL");
        Vector3[] rut = Get<MeshFilter>("MudRut").mesh.vertices, pud = Get<MeshFilter>("Puddle").mesh.vertices;
        // Only the rut's vertex 0 is pressed below 0, vertex 1 stays at 0; both puddle vertices
        // sink, vertex 0 deeper.
        Assert.True(rut[0].y < 0 && rut[1].y == 0 && pud[0].y < pud[1].y && pud[1].y < 0);
        Assert.Same(Obj("WheelL").transform, Obj("MudClump").transform.parent);
        // A 20 rad/s spin on z shakes the clump loose within 510 frames, and it is destroyed
        // within 300 more.
        Get<Rigidbody>("WheelL").angularVelocity = new Vector3(0, 0, 20);
        Frames(510);
        Assert.Null(Obj("MudClump").transform.parent);
        Frames(300);
        Assert.Null(GameObject.Find("MudClump"));
        TerrainData d = Get<Terrain>("Terrain").terrainData;
        // The visible terrain's collider uses TerrainCopy's data, so the heights edited below are
        // those of the displayed terrain data.
        Assert.Same(Get<Terrain>("TerrainCopy").terrainData, Get<TerrainCollider>("Terrain").terrainData);
        // A height of 0.5 written at (0,0) is back to 0 once scene 1 loads, so leaving the scene
        // restores the terrain.
        d.SetHeights(0, 0, new float[,] { { 0.5f } });
        Load(1);
        Assert.Equal(0, d.GetHeights(0, 0, 1, 1)[0, 0]);
    }

    [Fact]
    public void MoversFollowTheirPathsPartsAndTheSignMarkerOnlyWhileSeen()
    {
        RCC_CarControllerV3 car = Level(0);
        Vector3 boat = Pos("Boat"), marker = Pos("RouteSign/Marker"), sea = Pos("Sea");
        // Turning the helm 10 degrees leaves the ferry at 40 degrees of yaw after 60 frames.
        Obj("Helm").transform.localEulerAngles = new Vector3(0, 10, 0);
        car.GetComponent<Dooring>().DoorOpen = true;
        Transform arm = car.transform.Find("Wiper/Arm");
        // With the arm at 30 degrees its child ends at 330, the mirrored angle.
        arm.localEulerAngles = new Vector3(0, 0, 30);
        Frames(60);
        Assert.True(Pos("Boat") != boat && Pos("RouteSign/Marker") != marker && Pos("Sea").y > sea.y + 0.09f);
        Near(40, Obj("Ferry").transform.localEulerAngles.y);
        Near(330, arm.GetChild(0).localEulerAngles.z);
        // An opened door swings to between 55 and 65 degrees of yaw within 60 frames.
        Assert.InRange(car.transform.Find("Door").localEulerAngles.y, 55, 65);
        Assert.Equal(200, Get<HingeJoint>("WheelR").motor.targetVelocity);
        Near(270, Obj("Axle").transform.eulerAngles.y);
        // A dot product near 1 means the billboard's forward points straight at the camera.
        Near(1, Vector3.Dot(Obj("Billboard").transform.forward, (Pos("Main Camera") - Pos("Billboard")).normalized));
        // Hiding the board freezes the marker: one frame lets the change take effect, then the
        // marker stays put for five frames.
        Get<MeshRenderer>("Board").enabled = false;
        Frames(1);
        marker = Pos("RouteSign/Marker");
        Frames(5);
        Assert.Equal(marker, Pos("RouteSign/Marker"));
        // The boom is unparented and held by a hinge that breaks at 10000; destroying the barrier
        // removes the boom within two frames.
        Assert.Null(Obj("Boom").transform.parent);
        Assert.Equal(10000, Get<HingeJoint>("Boom").breakForce);
        Object.Destroy(Obj("Barrier"));
        Frames(2);
        Assert.Null(GameObject.Find("Boom"));
    }

    [Theory]
    [InlineData(0, UnityStandardAssets.Water.Water.WaterMode.Simple, 0)]
    [InlineData(2, UnityStandardAssets.Water.Water.WaterMode.Refractive, 0.6f)]
    public void WaterAndWindFollowTheQuality(int quality, UnityStandardAssets.Water.Water.WaterMode mode, float wind)
    {
        // Quality 0 gives simple water and no wind; quality 2 gives refractive water and wind 0.6.
        Level(0, quality);
        Assert.Equal(mode, Get<UnityStandardAssets.Water.Water>("Sea").waterMode);
        Assert.Equal(wind, Get<WindZone>("TreeWind").windMain);
    }

    [Fact]
    public void TouchThrottleRampsAndIgnoresTheOtherPedalWhileHeld()
    {
        RCC_CarControllerV3 car = Level(0);
        MobileInputs m = Get<MobileInputs>("MobileInputs");
        Assert.Same(car.GetComponent<CarControllerScript>(), m.myCar);
        // The fitToTop object is placed at the screen's top edge.
        Assert.Equal(Screen.height, Pos("fitToTop").y);
        // Backward is pressed while forward is held; after 15 frames the input is 0.5, so the
        // second pedal is ignored.
        Run("click MobileInputs MobileInputs.forwardPushed", "click MobileInputs MobileInputs.backwardPushed");
        Frames(15);
        Near(0.5f, m.MotorInput);
        Run("click MobileInputs MobileInputs.forwardRelease");
        Frames(15);
        // Releasing forward lets the input fall from 0.5 to 0.25 in 15 frames.
        Near(0.25f, m.MotorInput);
        // Info text is prefixed with a line break, so "hi" shows as "\nhi".
        Run("click MobileInputs MobileInputs.info hi");
        Assert.Equal("\nhi", Text("InfoText"));
    }

    [Fact]
    public void SurfFollowsCameraHeightSunFlareDistanceAndTheTunnelDimsIt()
    {
        Level(0);
        Obj("Main Camera").transform.position = new Vector3(0, 5, 0);
        Frames(1);
        // With the camera at height 5 the surf volume is 0.75.
        Near(0.75f, Get<AudioSource>("Sea").volume);
        Near(10 / Mathf.Sqrt(395), Get<LensFlare>("SunFlare").brightness);
        LensFlares flare = Get<LensFlares>("SunFlare");
        // Entering with the tunnel as the other collider leaves the flare multiplier at 10.
        Run("enter Tunnel Tunnel");
        Frames(60);
        Assert.Equal(10, flare.multi);
        Run("enter Tunnel");
        Frames(60);
        // The plain enter dims the multiplier to between 3 and 4 within 60 frames; Reset puts it
        // back to 10 at once.
        Assert.InRange(flare.multi, 3, 4);
        Run("click Tunnel TunnelScript.Reset");
        Assert.Equal(10, flare.multi);
    }
}

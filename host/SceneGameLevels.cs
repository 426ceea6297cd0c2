// Scene 3's scenario levels (children 0-13 of SinglePlayerLevels, kept inactive: GameModeManager shows child Level),
// the bridge of level 5 and the world's props.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Levels sets these fields and Props reads them, so Levels must run first. Props supplies
    /// parts built later, such as panels and the camera.
    /// </summary>
    static SelfDestBridge lvBridge;
    static Level7Lightning lv7;
    static L8KargoChanger lv8;
    static L11Expo lv11;
    static L13Atlangac lv13;

    // An inactive child: the effect a script switches on.
    static GameObject Off(string name, Transform parent)
    {
        GameObject g = Obj(name, parent);
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// A kinematic Rigidbody of mass 2 at local (x, 1, 0). Calls pass mirrored x values, such as -4
    /// and 4, so pairs straddle their parent.
    /// </summary>
    static Rigidbody Body(string name, Transform parent, float x)
    {
        Rigidbody r = Add<Rigidbody>(name, parent);
        r.isKinematic = true;
        r.mass = 2;
        r.transform.localPosition = new Vector3(x, 1, 0);
        return r;
    }

    /// <summary>
    /// A point on the ground plane at height 0.
    /// </summary>
    static Vector3 At(float x, float z) { return new Vector3(x, 0, z); }

    static void Levels(Transform levels)
    {
        Transform[] L = new Transform[14];
        // The fourteen levels are inactive and sit 1000 apart on z, so Level5 starts at
        // (0,0,5000). Each gets CareerBornPos at its origin, LevelFinisher 800 ahead, and
        // LevelFailer at (40,0,300). Levels 0-3, 9 and 12 get nothing more.
        for (int i = 0; i < 14; i++)
        {
            Transform l = L[i] = Off("Level" + i, levels).transform;
            l.position = At(0, 1000 * i);
            Obj("CareerBornPos", l, "CareerBornPos").transform.localPosition = At(0, 0);
            Add<LevelFinisher>("LevelFinisher", l).transform.localPosition = At(0, 800);
            Add<LevelFailer>("LevelFailer", l).transform.localPosition = At(40, 300);
        }

        L4Expo e4 = Add<L4Expo>("L4Expo", L[4]);
        e4.transform.localPosition = At(0, 200);
        // The Explosion child starts off, and the effect point is the L4Expo object itself.
        Off("Explosion", e4.transform);
        e4.ExpoPoint = e4.transform;
        e4.a1 = e4.gameObject.AddComponent<AudioSource>();
        e4.a2 = e4.gameObject.AddComponent<AudioSource>();
        // The rocks sit at local x -4 and 4.
        e4.Objects = new[] { Body("Rock0", e4.transform, -4), Body("Rock1", e4.transform, 4) };

        L5Yanas y = Add<L5Yanas>("L5Yanas", L[5]);
        y.transform.localPosition = At(0, 400);
        y.gameObject.AddComponent<AudioSource>();
        Obj("StopSign", y.transform);
        (y.LookPos = Obj("LookPos", y.transform).transform).localPosition = new Vector3(30, 10, 60);
        Add<L5Cargo>("L5Cargo", L[5]);
        Transform cargos = Obj("Cargos", L[5]).transform;
        // Crates 0 and 1 start active and crate 2 starts inactive.
        for (int i = 0; i < 3; i++) Obj("Crate" + i, cargos).SetActive(i < 2);
        // The bridge stands in the world; below level 5 of a scenario it is not built yet.
        GameObject bridge = Obj("Bridge", null, "Bridge");
        // At z 5480 the bridge lies inside level 5's span, between its failer at 5300 and its
        // finisher at 5800. As a root object it is not hidden with the inactive levels.
        bridge.transform.position = At(0, 5480);
        BridgeOpener bo = bridge.AddComponent<BridgeOpener>();
        lvBridge = bridge.AddComponent<SelfDestBridge>();
        Transform[] half = new Transform[2];
        // Builds Eklem1 and Eklem2 halves, each with a Rigidbody, a HingeJoint and a Deck turned
        // 60 or -60 degrees on x, the same angles given to aci1 and aci2.
        for (int i = 0; i < 2; i++)
        {
            GameObject h = Obj("Eklem" + (i + 1), bridge.transform);
            h.AddComponent<Rigidbody>();
            h.AddComponent<HingeJoint>();
            Obj("Deck", h.transform).transform.localEulerAngles = new Vector3(i == 0 ? 60 : -60, 0, 0);
            half[i] = h.transform;
        }
        bo.Eklem1 = half[0];
        bo.Eklem2 = half[1];
        bo.aci1 = 60;
        bo.aci2 = -60;

        L6Barrels b6 = Add<L6Barrels>("L6Barrels", L[6]);
        b6.transform.localPosition = At(0, 200);
        b6.gameObject.AddComponent<AudioSource>();
        // The barrel body has mass 50, and its Explosion child starts off with an
        // ExplosionPhysicsForce.
        b6.gameObject.AddComponent<Rigidbody>().mass = 50;
        Off("Explosion", b6.transform).AddComponent<UnityStandardAssets.Effects.ExplosionPhysicsForce>();
        L6Traps t6 = Add<L6Traps>("L6Traps", L[6]);
        t6.transform.localPosition = At(0, 500);
        t6.gameObject.AddComponent<AudioSource>();
        Off("Fall", t6.transform);
        // The two logs sit at local x -3 and 3.
        t6.Traps = new[] { Body("Log0", t6.transform, -3), Body("Log1", t6.transform, 3) };

        lv7 = Add<Level7Lightning>("Level7Lightning", L[7]);
        lv7.transform.localPosition = At(0, 400);
        lv7.a1 = lv7.gameObject.AddComponent<AudioSource>();
        lv7.a2 = lv7.gameObject.AddComponent<AudioSource>();
        // myCam is set later in Props.
        lv7.Lightnin = Engine.Prefab("Lightning");

        lv8 = Add<L8KargoChanger>("L8KargoChanger", L[8]);
        lv8.transform.localPosition = At(0, 300);
        Off("Smoke", lv8.transform);
        (lv8.t1 = Obj("T1", L[8]).transform).localPosition = At(0, 600);
        Obj("Marker", lv8.t1);
        lv8.Doklumler = Obj("Doklumler", L[8]);

        L10Olaylar o = Add<L10Olaylar>("L10Olaylar", L[10]);
        o.transform.localPosition = At(0, 200);
        TurretScript tur = Add<TurretScript>("Turret", o.transform);
        // The turret sits at local (30,5,50) under L10Olaylar and fires at rate 0.5.
        tur.transform.localPosition = new Vector3(30, 5, 50);
        tur.gameObject.AddComponent<AudioSource>();
        tur.GunFire = new AudioClip();
        tur.Rate = 0.5f;
        // Ambush1 to Ambush3 all start inactive.
        for (int i = 1; i < 4; i++) Off("Ambush" + i, o.transform);
        GameObject bp = tur.Bullet = Engine.Prefab("Bullet");
        bp.AddComponent<Rigidbody>();
        bp.AddComponent<AudioSource>();
        Bullet bu = bp.AddComponent<Bullet>();
        bu.Smashes = new GameObject[8];
        bu.HitSounds = new AudioClip[8];
        // Smashes and HitSounds each have 8 entries, every sound 0.5 long.
        for (int i = 0; i < 8; i++)
        {
            bu.Smashes[i] = Engine.Prefab("Smash" + i);
            bu.HitSounds[i] = new AudioClip { length = 0.5f };
        }
        // L10TurKapa gets the same turret.
        Add<L10TurKapa>("L10TurKapa", L[10]).myTur = tur;
        Off("Gate", Add<L10ChildAc>("L10ChildAc", L[10]).transform);

        lv11 = Add<L11Expo>("L11Expo", L[11]);
        // No position is set, so L11Expo sits at level 11's origin. Its Blood image is added in
        // Props.
        lv11.Timer = 20;
        lv11.Cin = lv11.gameObject.AddComponent<AudioSource>();
        lv11.Exp = lv11.gameObject.AddComponent<AudioSource>();
        Off("Fire", lv11.transform);
        Off("Runner", Obj("L11Human", L[11]).transform);

        L13Patlangac p = Add<L13Patlangac>("L13Patlangac", L[13]);
        p.transform.localPosition = At(0, 300);
        Off("Fire", p.transform);
        p.Patlang = Engine.Prefab("Blast");
        p.PatPos = p.transform;
        (p.Failers = L[13].Find("LevelFailer").gameObject).GetComponent<LevelFailer>().enabled = false;
        // Level 13's own LevelFailer was disabled just above and passed to p as Failers, and lv13
        // gets p as patla.
        lv13 = Add<L13Atlangac>("L13Atlangac", L[13]);
        lv13.transform.localPosition = At(0, 700);
        Off("Cutscene", lv13.transform);
        lv13.patla = p;
        (lv13.CarTut = Obj("CarTut", L[13]).transform).localPosition = At(0, 720);
        (lv13.CamTut = Obj("CamTut", L[13]).transform).localPosition = new Vector3(20, 8, 760);
        lv13.Tabela = Obj("Tabela", L[13]);
    }

    static Transform[] Nodes(string name, Transform parent, params Vector3[] at)
    {
        Transform r = Obj(name, parent).transform;
        // One "Node" child per point, in the given order, placed by world position rather than
        // local position.
        return Array.ConvertAll(at, v => { Transform n = Obj("Node", r).transform; n.position = v; return n; });
    }

    // A ground or water mesh by the tractor: a vertex under the wheel, one beside it, one far off.
    static GameObject Grid(string name)
    {
        MeshFilter f = Add<MeshFilter>(name);
        f.transform.position = At(300, 100);
        // Three vertices in the mesh's local space, with the mesh placed at the tractor's spot
        // (300,0,100).
        f.mesh.vertices = new[] { At(0, 0), At(1, 0), At(3, 3) };
        return f.gameObject;
    }

    /// <summary>
    /// Finds its parts by name, so Game must already have made them. A Camera is added to Main
    /// Camera only if it lacks one. The fade and end panels start clear.
    /// </summary>
    static void Props()
    {
        GameObject cam = GameObject.Find("Main Camera");
        Transform cv = GameObject.Find("GameCanvas").transform;
        Terrain terrain = GameObject.Find("Terrain").GetComponent<Terrain>();
        lvBridge.myGame = GameObject.Find("SinglePlayerLevels").GetComponent<GameModeManager>();
        lv7.myCam = cam.GetComponent<Camera>() ?? cam.AddComponent<Camera>();
        Func<string, Image> pan = n => { Image i = Add<Image>(n, cv); i.color = Color.clear; return i; };
        lv8.Pan = pan("FadePanel");
        lv11.Blood = Add<Image>("Blood", cv);
        lv13.Pan = pan("EndPanel");
        (lv13.EndOf = Label("EndOf", cv)).color = Color.clear;
        lv13.Cizgi = new[] { Obj("LineTop", cv).transform, Obj("LineBottom", cv).transform };
        // Zero y scale leaves both lines flat until something scales them up.
        foreach (Transform t in lv13.Cizgi) t.localScale = new Vector3(1, 0, 1);

        // A tractor by the mud: a driven wheel (tag Wheels, collider "Col"), a wheel copying its motor, an axle facing it.
        Transform tr = Obj("Tractor").transform;
        tr.position = At(300, 100);
        GameObject w = Obj("WheelL", tr, "Wheels");
        w.AddComponent<Rigidbody>().isKinematic = true;
        HingeJoint hj = w.AddComponent<HingeJoint>();
        // The left wheel is kinematic and tagged Wheels. It drives a hinge motor with target
        // velocity 200 and force 1000, and its child Col is a trigger.
        hj.motor = new JointMotor { targetVelocity = 200, force = 1000 };
        Obj("Col", w.transform).AddComponent<BoxCollider>().isTrigger = true;
        GameObject w2 = Obj("WheelR", tr);
        w2.AddComponent<Rigidbody>();
        w2.AddComponent<HingeJoint>();
        // The right wheel has a non-kinematic body and SelfEngineWheel pointing at the left
        // wheel's hinge.
        w2.AddComponent<SelfEngineWheel>().OtherWhel = hj;
        AxLook ax = Add<AxLook>("Axle", tr);
        ax.MyWheel = w.transform;
        ax.transform.localPosition = At(1, 0);
        Add<EgzosScript>("Exhaust", tr);
        Add<SteerMultipler>("Steering", tr).WheelMult = 1;
        MudScript mud = Add<MudScript>("MudClump");
        // The mud clump sits one unit past the tractor on z, at half scale, with Size 0.8 and a
        // kinematic body.
        mud.transform.position = At(300, 101);
        mud.transform.localScale = Vector3.one * 0.5f;
        mud.Size = 0.8f;
        mud.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        mud.gameObject.AddComponent<BoxCollider>();
        Grid("MudRut").AddComponent<MudScript1>();
        Grid("Puddle").AddComponent<WaterSurface>();

        // The sea: water by quality, the tide, surf heard by the camera's height.
        GameObject sea = Obj("Sea");
        // The sea lies at height 2.3, 800 units behind the origin on z, and WaterHeight gets divd
        // 10.
        sea.transform.position = new Vector3(0, 2.3f, -800);
        sea.AddComponent<UnityStandardAssets.Water.Water>();
        sea.AddComponent<WaterQualiter>();
        sea.AddComponent<WaterHeight>().divd = 10;
        OceanSound os = sea.AddComponent<OceanSound>();
        os.Cam = cam.transform;
        os.myAu = sea.AddComponent<AudioSource>();
        Add<WindZone>("TreeWind").gameObject.AddComponent<WindQualiter>().x = 0.6f;
        terrain.gameObject.AddComponent<TerrWindQualiter>();
        // Each terrain's collider uses that terrain's own data, and ResetTerrain is given both
        // terrains.
        terrain.gameObject.AddComponent<TerrainCollider>().terrainData = terrain.terrainData;
        Terrain t2 = Add<Terrain>("TerrainCopy");
        t2.gameObject.AddComponent<TerrainCollider>().terrainData = t2.terrainData;
        ResetTerrain rt = Add<ResetTerrain>("TerrainReset");
        rt.Terrain = terrain;
        rt.Terrain2 = t2;

        // The sun's flare, dimmed inside the tunnel.
        LensFlares sf = Add<LensFlares>("SunFlare");
        sf.gameObject.AddComponent<LensFlare>();
        sf.transform.position = new Vector3(0, 400, 0);
        // The sun flare's multi is 10, against 1 on the truck lamps.
        sf.multi = 10;
        Add<TunnelScript>("Tunnel").myF = sf;

        // Path movers: a boat, a ferry turning with its helm, a road sign's marker that moves while the sign is seen.
        Transform[] coast = Nodes("Coast", null, At(-500, -700), At(0, -650), At(500, -700));
        Cast boat = Add<Cast>("Boat");
        // The boat and the ferry share the same three coast nodes.
        boat.Path = coast;
        boat.speed = 2;
        CopyOriate ferry = Add<CopyOriate>("Ferry");
        ferry.Path = coast;
        ferry.C = Obj("Helm", ferry.transform).transform;
        Tabelaci sign = Add<Tabelaci>("RouteSign");
        sign.transform.position = At(20, 60);
        // The route nodes lie one unit around the sign at (20,0,60), given in world space.
        sign.Path = Nodes("Route", sign.transform, At(19, 60), At(20, 61), At(21, 60));
        sign.Speed = 0.1f;
        sign.Isaretci = Obj("Marker", sign.transform).transform;
        GameObject board = Obj("Board", sign.transform);
        board.AddComponent<MeshRenderer>();
        // TabelaShild on the board refers back to the sign.
        board.AddComponent<TabelaShild>().check = sign;
        Add<LookCamera>("Billboard").transform.position = At(0, 50);
        Add<Turner>("Windmill").transform.position = At(-200, 300);
        GameObject arm = Obj("Boom", Obj("Barrier").transform);
        // The boom hangs under Barrier with mass 2, a HingeJoint and JointEklem.
        arm.AddComponent<Rigidbody>().mass = 2;
        arm.AddComponent<HingeJoint>();
        arm.AddComponent<JointEklem>();
    }
}

// Scene 1, the main menu: engine, localized labels, the six menu panels, options, fuel, shop, lobby, popups, ads.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Menu()
    {
        GameObject pop = Engine.Prefab("PopUp");
        // The popup's parts start with nothing visible: the area is scaled to zero, the line has
        // zero height, the info image is filled to 0 and the text colour is clear.
        PopUp p = pop.AddComponent<PopUp>();
        pop.AddComponent<Languager>();
        (p.myArea = Obj("Area", pop.transform).transform).localScale = new Vector3(0, 0, 1);
        (p.Cizgi = Obj("Line", pop.transform).transform).localScale = new Vector3(1, 0, 1);
        (p.Info = Add<Image>("Info", pop.transform)).fillAmount = 0;
        (p.Yazi = Label("Text", pop.transform)).color = Color.clear;

        // PopCreator on the canvas is given the popup object, a size of 1 and the canvas itself as
        // Esle.
        Transform canvas = Obj("StandartCanvas").transform;
        PopCreator pc = canvas.gameObject.AddComponent<PopCreator>();
        pc.PopUp = pop; pc.Size = 1; pc.Esle = canvas;

        MainMenuEngine me = Add<MainMenuEngine>("MainMenuEngine");
        me.gameObject.AddComponent<AudioSource>();
        me.NameText = Label("NameText", canvas);
        me.MoneyText = Label("MoneyText", canvas);
        // All six panels hang under StandartMenuPanel, which has an Image component that is added
        // but disabled.
        Transform smp = me.StandartMenuPanel = Obj("StandartMenuPanel", canvas).transform;
        smp.gameObject.AddComponent<Image>().enabled = false;
        // Each panel starts inactive, and the helper returns its transform so that later labels
        // and components can be placed inside it.
        System.Func<string, Transform> panel = n => { GameObject g = Obj(n, smp); g.SetActive(false); return g.transform; };
        Transform opt = panel("OptionsPanel"), shop = panel("ShopPanel"), nick = panel("NickPanel");
        panel("FuelPanel");
        Transform multi = panel("MultiPanel"), single = panel("SinglePanel");
        me.NickTyper = Add<InputField>("NickTyper", nick);

        MainMenuLanguager ml = Add<MainMenuLanguager>("MainMenuLanguager");
        ml.gameObject.AddComponent<Languager>();
        ml.SinglePlayer = Label("SinglePlayer", canvas); ml.MultiPlayer = Label("MultiPlayer", canvas);
        ml.Exit = Label("Exit", canvas); ml.Achivements = Label("Achivements", canvas);
        ml.LeaderBoard = Label("LeaderBoard", canvas); ml.Market = Label("Market", canvas);
        ml.Options = Label("Options", canvas); ml.Garage = Label("Garage", canvas);
        ml.LikeUs = Label("LikeUs", canvas); ml.Fuel = Label("Fuel", canvas);
        // Labels named Title and Back appear in the options, multi and single panels, and only
        // their parent panel tells them apart.
        ml.OptionsTitle = Label("Title", opt); ml.Sens = Label("Sens", opt);
        ml.SteerMod = Label("SteerMod", opt); ml.GraphSet = Label("GraphSet", opt);
        ml.backmenuopt = Label("Back", opt);
        ml.TypeYourName = Label("TypeName", nick); ml.Submit = Label("Submit", nick);
        ml.MultiTitle = Label("Title", multi); ml.StartQuickGame = Label("QuickGame", multi);
        ml.JoinGame = Label("JoinGame", multi); ml.JoinThisGame = Label("JoinThisGame", multi);
        ml.MultiBack = Label("Back", multi);
        ml.Career = Label("Career", single); ml.Scenario = Label("Scenario", single);
        ml.SingleChose = Label("Title", single); ml.SingleBack = Label("Back", single);

        Options o = opt.gameObject.AddComponent<Options>();
        o.Sens = Add<Scrollbar>("SensBar", opt);
        string[] marks = { "Wheel", "Gyro", "Buttons", "Low", "Med", "High", "Ultra" };
        Transform[] m = new Transform[7];
        // The method marks 0 to 2 (Wheel, Gyro, Buttons) sit in a row at y 0, and the quality
        // marks 3 to 6 sit one row lower at y -100; x rises by 100 per index, so Med (i 4) lands
        // at (400, -100, 0).
        for (int i = 0; i < 7; i++) (m[i] = Obj(marks[i], opt).transform).localPosition = new Vector3(i * 100, i < 3 ? 0 : -100, 0);
        o.Methods = new[] { m[0], m[1], m[2] };
        // The four quality Text components are the same objects in Options.Qualities and in the
        // localizer's low to ultra fields, so text written through one field shows through the
        // other.
        o.Qualities = new[] { ml.low = m[3].gameObject.AddComponent<Text>(), ml.med = m[4].gameObject.AddComponent<Text>(),
            ml.high = m[5].gameObject.AddComponent<Text>(), ml.ultra = m[6].gameObject.AddComponent<Text>() };
        o.Choosed = Obj("Choosed", opt).transform;
        o.QualityChooser = Obj("QualityChooser", opt).transform;
        o.Error = Label("Error", opt);
        // The error label carries its own Languager, separate from the one on MainMenuLanguager.
        o.Error.gameObject.AddComponent<Languager>();

        Purchaser pu = Add<Purchaser>("Purchaser");
        // The three shop items are children of ShopPanel, so they stay inactive until that panel
        // is shown.
        pu.episode2 = Obj("Episode2", shop); pu.Infit = Obj("InfiniteFuel", shop); pu.ads = Obj("RemoveAds", shop);

        MultiLobby lobby = multi.gameObject.AddComponent<MultiLobby>();
        // One label serves both the localizer and MultiLobby; it starts hidden, and MultiLobby
        // shows it when a join game finds no open room.
        ml.multiError = lobby.MultiError = Label("MultiError", multi);
        lobby.MultiError.gameObject.SetActive(false);

        // FuelTimer and FuelMeter share one object under the canvas, with Timer and Bar as its
        // children.
        FuelTimer ft = Add<FuelTimer>("FuelTimer", canvas);
        ft.MaxFuel = 100;
        ft.Timer = Label("Timer", ft.transform);
        ft.gameObject.AddComponent<FuelMeter>().Meter = Obj("Bar", ft.transform).transform;

        GameObject wind = Obj("WindZone");
        Quality q = wind.AddComponent<Quality>();
        // These materials carry only their names; Quality gets ten of them, in bark and leaf
        // pairs.
        System.Func<string, Material> mat = n => new Material { name = n };
        q.Bark = mat("Bark"); q.Leaf = mat("Leaf"); q.Bark1 = mat("Bark1"); q.Leaf1 = mat("Leaf1");
        q.sBark = mat("sBark"); q.sLeaf = mat("sLeaf"); q.sBark_ = mat("sBark_"); q.sLeaf_ = mat("sLeaf_");
        q.sBark1 = mat("sBark1"); q.sLeaf1 = mat("sLeaf1");
        wind.AddComponent<WindQualiter>().x = 1;
        wind.AddComponent<WindZone>().windMain = 0.2f;

        GameObject music = Obj("MenuMusic");
        music.AddComponent<AudioSource>().volume = 0;
        music.AddComponent<MenuMusic>();
        Obj("PrefDeletor").AddComponent<PrefDeletor>();

        // The ad script sits both on rewardParent and on its child Ad, and that child is also kept
        // in myChild.
        RewardParent rp = Add<RewardParent>("rewardParent");
        rp.gameObject.AddComponent<GoogleMobileAdsDemoScript>();
        rp.myChild = Add<GoogleMobileAdsDemoScript>("Ad", rp.transform);
    }
}

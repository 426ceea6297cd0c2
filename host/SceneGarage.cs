// Scene 4, the garage: GarageEngine with three trucks on the stand, their stat bars, buy / choose, the shop and BuyError.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Cars, NameList and MoneyList line up by index: Hauler 200000, Roadmaster 500000, Titan
    /// 1200000. Each car object is named from NameList.
    /// </summary>
    static void Garage()
    {
        GameObject cam = Obj("Camera", null, "MainCamera");
        cam.AddComponent<Camera>();
        GarageEngine ge = Add<GarageEngine>("GarageEngine");
        ge.gameObject.AddComponent<Languager>();
        ge.gameObject.AddComponent<AudioSource>();
        ge.myCam = cam.AddComponent<RCCCameraOrbit>();
        (ge.OrbitPos = Obj("OrbitPos").transform).position = new Vector3(0, 2, 0);
        ge.NameList = new[] { "Hauler", "Roadmaster", "Titan" };
        ge.MoneyList = new[] { 200000, 500000, 1200000 };
        ge.Cars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject t = ge.Cars[i] = Obj(ge.NameList[i]);
            Transform tr = t.transform;
            RCC_CarControllerV3 rcc = t.AddComponent<RCC_CarControllerV3>();
            // Same stat formulas as Truck in the game scene: Titan (i = 2) has torque 2000, steer
            // 50, fuel 2, handling 0.5.
            rcc.engineTorque = 1200 + 400 * i; rcc.steerAngle = 40 + 5 * i;
            rcc.FuelConst = 1 + 0.5f * i; rcc.HandlingMult = 0.3f + 0.1f * i;
            CarControllerScript car = t.AddComponent<CarControllerScript>();
            // Unlike Truck's helper, this one adds no beam. Beams go on head lights alone, in the
            // loop below.
            System.Func<string, LensFlares> lens = n =>
            {
                LensFlares l = Add<LensFlares>(n, tr);
                l.gameObject.AddComponent<LensFlare>();
                l.multi = 1;
                return l;
            };
            car.Stops = new[] { lens("StopL"), lens("StopR") };
            car.Flashers = new[] { lens("FlasherL"), lens("FlasherR") };
            car.Lights = new[] { lens("HeadLightL"), lens("HeadLightR") };
            foreach (LensFlares l in car.Lights) Add<Light>("Beam", l.transform).gameObject.SetActive(false);
            t.AddComponent<CargoLists>().CargoMultipler = 1 + 0.5f * i;
            Dooring d = t.AddComponent<Dooring>();
            d.Door = Obj("Door", tr).transform;
            d.OpenAngle = 70;
            // The hood camera point sits at local (0, 2.5, 2).
            Obj("HoodCamera", tr).transform.localPosition = new Vector3(0, 2.5f, 2);
        }

        Transform ui = Obj("Canvas").transform;
        // Canvasim holds Choose and Buy, and the price label sits under Buy.
        Transform cv = ge.Canvasim = Obj("Canvasim", ui).transform;
        Obj("Choose", cv);
        ge.PriceText = Label("Price", Obj("Buy", cv).transform);
        ge.InfoText = Label("Info", ui);
        ge.NameText = Label("Name", ui);
        ge.PlayerNameText = Label("PlayerName", ui);
        ge.PlayerAccountBalance = Label("Balance", ui);
        ge.BackToMenu = Label("Quit", ui);
        (ge.BackToGame = Label("BackToGame", ui)).gameObject.SetActive(false);
        // Each stat bar is a bare transform under Stats.
        Transform stats = Obj("Stats", ui).transform;
        ge.Power = Obj("Power", stats).transform;
        ge.Handling = Obj("Handling", stats).transform;
        ge.SeeringCap = Obj("Steering", stats).transform;
        ge.FuelConst = Obj("Fuel", stats).transform;
        ge.CargoBon = Obj("CargoBonus", stats).transform;

        Transform main = Obj("MainPanel", ui).transform;
        main.gameObject.AddComponent<Image>().enabled = false;
        BuyError be = Add<BuyError>("BuyError", main);
        // The texts keep the order Text, GetCredits, Ok. BuyError and Shop both start inactive.
        be.texts = new[] { Label("Text", be.transform), Label("GetCredits", be.transform), Label("Ok", be.transform) };
        be.gameObject.SetActive(false);
        Purchaser pu = Add<Purchaser>("Shop", main);
        pu.episode2 = Obj("Episode2", pu.transform); pu.Infit = Obj("InfiniteFuel", pu.transform); pu.ads = Obj("RemoveAds", pu.transform);
        pu.gameObject.SetActive(false);
    }
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : Play
{
    const string Ge = "click GarageEngine GarageEngine.";

    // Job 12 (and job 3's loading labels): the Scenario panel with the saved level's hint, then scene LoadLevel + 1.
    [Fact]
    public void LoadingShowsModePanelThenLoadsNextScene()
    {
        PlayerPrefs.SetString("Mode", "Scenario");
        PlayerPrefs.SetInt("Level", 4);
        PlayerPrefs.SetInt("LoadLevel", 3);
        Load(2);
        Assert.True(Obj("Loading/Scenario").activeSelf);
        Assert.False(Obj("Loading/Multi").activeSelf || Obj("Loading/Career").activeSelf);
        Assert.Equal("Scenario", Text("Scenario/Header"));
        Assert.Equal("Next job", Text("Scenario/Topic"));
        Assert.Equal("Something is wrong at the depot. Get away fast if things blow up.", Text("Scenario/Content"));
        Frames(32);
        Assert.Equal("Loading...", Text("LoadingText"));
        Assert.Equal(2, Application.loadedLevel);
        Frames(32);
        Assert.Equal(4, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("GarageEngine"));
    }

    // The other modes (Multi loads through Photon) and an unknown mode, which shows no panel but still loads.
    [Theory]
    [InlineData("Multi", "Multi", "Multiplayer", 0)]
    [InlineData("Career", "Career", "Career", 3)]
    [InlineData("", null, null, 3)]
    public void LoadingPerMode(string mode, string panel, string header, int loadLevel)
    {
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetInt("LoadLevel", loadLevel);
        Load(2);
        foreach (string p in new[] { "Scenario", "Multi", "Career" })
            Assert.Equal(p == panel, Obj("Loading/" + p).activeSelf);
        if (panel != null)
        {
            Assert.Equal(header, Text(panel + "/Header"));
            Assert.Equal("Tip", Text(panel + "/Topic"));
            Assert.NotEqual("", Text(panel + "/Content"));
        }
        Frames(64);
        Assert.Equal(loadLevel + 1, Application.loadedLevel);
    }

    // Job 13: browsing wraps both ways, shows the name, the stat bars and the price of a locked truck.
    [Fact]
    public void BrowseTrucks()
    {
        Load(4);
        Assert.Equal("Hauler", Text("Name"));
        Run(Ge + "ChangeCar -1");
        Assert.Equal("Titan", Text("Name"));
        Assert.False(Obj("Hauler").activeSelf);
        Assert.Equal(3.5f, Obj("Titan").transform.position.y);
        Assert.True(Obj("Canvasim/Buy").activeSelf);
        Assert.False(Obj("Canvasim/Choose").activeSelf);
        Assert.Equal("Unlock \n CR 1,200,000.00", Text("Price"));
        Frames(60);
        Assert.Equal(1f, Obj("Power").transform.localScale.x, 3);
        Assert.Equal(50 / 60f, Obj("Steering").transform.localScale.x, 3);
        Assert.Equal(0.8f, Obj("Fuel").transform.localScale.x, 3);
        Assert.Equal(2 / 3f, Obj("CargoBonus").transform.localScale.x, 3);
        Run(Ge + "ChangeCar 1");
        Assert.Equal("Hauler", Text("Name"));
    }

    // Job 14: the first buy takes the price, owns and chooses the truck, swaps quit for back-to-game;
    // then too little money opens BuyError with its three texts and buys nothing.
    [Fact]
    public void BuyTruckThenTooLittleMoney()
    {
        PlayerPrefs.SetInt("AccountBalance", 1000000);
        Load(4);
        Assert.Equal("Back", Text("Quit"));
        Run(Ge + "ChangeCar 1", Ge + "BuyCar");
        Assert.Equal(500000, PlayerPrefs.GetInt("AccountBalance"));
        Assert.Equal(1, PlayerPrefs.GetInt("Truck1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenCar"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarBought"));
        Assert.Equal("CR 500,000.00", Text("Balance"));
        Assert.False(Obj("Quit").activeSelf);
        Assert.True(Obj("BackToGame").activeSelf);
        Assert.Equal("Back to Game", Text("BackToGame"));
        Assert.False(Obj("Canvasim/Buy").activeSelf || Obj("Canvasim/Choose").activeSelf);
        Run(Ge + "ChangeCar 1", Ge + "BuyCar");
        Assert.True(Obj("BuyError").activeSelf);
        Assert.Equal("Not enough credits to buy this truck.", Text("BuyError/Text"));
        Assert.Equal("Get More Credits", Text("BuyError/GetCredits"));
        Assert.Equal("OK", Text("BuyError/Ok"));
        Assert.Equal(500000, PlayerPrefs.GetInt("AccountBalance"));
        Assert.False(PlayerPrefs.HasKey("Truck2"));
    }

    // The price may take the whole balance; one credit less is refused.
    [Theory]
    [InlineData(200000, true)]
    [InlineData(199999, false)]
    public void BuyCarNeedsThePrice(int balance, bool bought)
    {
        PlayerPrefs.SetInt("AccountBalance", balance);
        Load(4);
        Run(Ge + "BuyCar");
        Assert.Equal(bought, PlayerPrefs.HasKey("Truck0"));
        Assert.Equal(bought ? 0 : balance, PlayerPrefs.GetInt("AccountBalance"));
        Assert.Equal(!bought, Obj("BuyError").activeSelf);
    }

    // The garage opens on the chosen truck; an owned one offers Choose, which stores it.
    [Fact]
    public void StartsOnChosenTruckAndChoosesAnOwnedOne()
    {
        PlayerPrefs.SetInt("Truck0", 1);
        PlayerPrefs.SetInt("Truck2", 1);
        PlayerPrefs.SetInt("ChoosenCar", 2);
        Load(4);
        Assert.Equal("Titan", Text("Name"));
        Assert.False(Obj("Canvasim/Choose").activeSelf || Obj("Canvasim/Buy").activeSelf);
        Run(Ge + "ChangeCar 1");
        Assert.True(Obj("Canvasim/Choose").activeSelf);
        Assert.False(Obj("Canvasim/Buy").activeSelf);
        Run(Ge + "ChangeCurrentCar");
        Assert.Equal(0, PlayerPrefs.GetInt("ChoosenCar"));
        Assert.False(Obj("Canvasim/Choose").activeSelf);
    }

    // Job 15: lights, doors, hood camera and the shop panel, then back to the menu.
    [Fact]
    public void GarageTogglesAndBackToMenu()
    {
        Load(4);
        Run(Ge + "Lighters", Ge + "Doorer", Ge + "Camer", Ge + "OpenShop");
        Frames(180);
        Assert.True(Obj("Hauler/HeadLightL/Beam").activeSelf);
        Assert.Equal(70, Obj("Hauler/Door").transform.localEulerAngles.y, 0);
        Assert.True(Vector3.Distance(Obj("Hauler/HoodCamera").transform.position, Obj("OrbitPos").transform.position) < 0.01f);
        Assert.InRange(Get<RCCCameraOrbit>("Camera").TPSDistance, 0, 0.01f);
        Assert.True(Obj("Shop").activeSelf && Get<Image>("MainPanel").enabled);
        Run(Ge + "CloseShop", Ge + "Camer");
        Frames(180);
        Assert.False(Obj("Shop").activeSelf || Get<Image>("MainPanel").enabled);
        Assert.Equal(new Vector3(0, 2, 0), Obj("OrbitPos").transform.position);
        Run(Ge + "TurnToMainMenu");
        Frames(1);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("LoadLevel"));
    }

    // Back to game per mode: Scenario moves to the next level, Multi reopens the lobby in the menu.
    [Theory]
    [InlineData("Scenario", 5, 2, 0)]
    [InlineData("Career", 4, 2, 0)]
    [InlineData("Multi", 4, 0, 1)]
    public void TurnBackToGamePerMode(string mode, int level, int loadLevel, int openMulti)
    {
        PlayerPrefs.SetString("Mode", mode);
        PlayerPrefs.SetInt("Level", 4);
        Load(4);
        Run(Ge + "TurnBackToGame");
        Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
        Assert.Equal(loadLevel, PlayerPrefs.GetInt("LoadLevel"));
        Assert.Equal(openMulti, PlayerPrefs.GetInt("OpenMulti"));
    }
}

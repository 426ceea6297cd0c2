// The main menu (scene 1): its jobs from the host's scene, then the rules and error paths they rest on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test and calls Dispose after it, so the device and purchase
/// state set by one test never reach the next.
/// </summary>
public class MenuTests : Play, IDisposable
{
    /// <summary>
    /// Read once, when the class is first used and before any test changes them, so Dispose can put
    /// back the real values.
    /// </summary>
    static readonly int Mem = SystemInfo.systemMemorySize, Gfx = SystemInfo.graphicsMemorySize, Cpu = SystemInfo.processorCount;

    /// <summary>
    /// A default device of 4096 MB, no reported graphics memory and 4 cores, which per the
    /// first-start rows below selects quality 3.
    /// </summary>
    public MenuTests() { Device(4096, 0, 4); }

    public void Dispose()
    {
        Device(Mem, Gfx, Cpu);
        // Receipts and approval are cleared so a purchase from one test is never restored or
        // approved in another.
        UnityPurchasing.Receipts.Clear();
        UnityPurchasing.Approve = false;
    }

    static void Device(int mem, int gfx, int cpu)
    {
        SystemInfo.systemMemorySize = mem; SystemInfo.graphicsMemorySize = gfx; SystemInfo.processorCount = cpu;
    }

    static void Click(string method) { Run("click MainMenuEngine MainMenuEngine." + method); }

    /// <summary>
    /// One frame is run after opening so the panel is built before its controls are read.
    /// </summary>
    static void OpenOptions() { Click("OpenOptions"); Frames(1); }

    static Vector3 At(string path) { return Obj(path).transform.position; }

    // Stored fuel and a timestamp days / hours / minutes back from now.
    static void Stamp(float fuel, int days, int hours, int mins)
    {
        DateTime n = DateTime.Now;
        PlayerPrefs.SetFloat("Fuel", fuel);
        PlayerPrefs.SetFloat("LastYear", n.Year);
        PlayerPrefs.SetFloat("LastMonth", n.Month);
        PlayerPrefs.SetFloat("LastDay", n.Day - days);
        PlayerPrefs.SetFloat("LastHour", n.Hour - hours);
        PlayerPrefs.SetFloat("LastMin", n.Minute - mins);
    }

    [Fact]
    public void FirstStartPicksQualityStoresSettingsAndFillsTank()
    {
        Load(1);
        // On the default device a first start stores quality 3 as both current and maximum and
        // applies it.
        Assert.Equal(3, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(3, PlayerPrefs.GetInt("QualityMax"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        // First start also stores sensitivity 5, a balance of 999999999, Dock as the cargo point,
        // the SpeedTree leaf shader, full wind, a full tank and today's day.
        Assert.Equal(5f, PlayerPrefs.GetFloat("SensVal"));
        Assert.Equal(999999999, PlayerPrefs.GetInt("AccountBalance"));
        Assert.Equal("Dock", PlayerPrefs.GetString("CargoPointS"));
        Assert.Equal("Nature/SpeedTree", Get<Quality>("WindZone").sLeaf1.shader.name);
        Assert.Equal(1f, Get<WindZone>("WindZone").windMain);
        Assert.Equal(100f, PlayerPrefs.GetFloat("Fuel"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetFloat("LastDay"));
    }

    [Fact]
    public void NicknamePanelOpensOnFirstStartAndSaveMyNameShowsIt()
    {
        Load(1);
        // With no nickname saved, the nickname panel opens over the backdrop.
        Assert.True(Obj("NickPanel").activeSelf);
        Assert.True(Get<Image>("StandartMenuPanel").enabled);
        Run("type NickTyper Ann");
        Click("SaveMyName");
        Assert.Equal("Ann", PlayerPrefs.GetString("NickName"));
        Assert.Equal("Ann", Text("NameText"));
        Assert.False(Obj("NickPanel").activeSelf);
        Assert.False(Get<Image>("StandartMenuPanel").enabled);
        // The saved name survives a reload and keeps the nickname panel closed.
        Load(1);
        Assert.Equal("Ann", Text("NameText"));
        Assert.False(Obj("NickPanel").activeSelf);
    }

    [Fact]
    public void MenuLabelsShowEnglishText()
    {
        Load(1);
        Frames(15);
        MainMenuLanguager ml = Get<MainMenuLanguager>("MainMenuLanguager");
        // Every public Text field of the languager must hold some text after 15 frames, not just
        // the labels checked below.
        foreach (var f in typeof(MainMenuLanguager).GetFields())
            if (f.FieldType == typeof(Text)) Assert.NotEqual("", ((Text)f.GetValue(ml)).text);
        Assert.Equal("Like Us", Text("LikeUs"));
        Assert.Equal("Shop", Text("Market"));
        Assert.Equal("Options", Text("OptionsPanel/Title"));
        Assert.Equal("Sensitivity", Text("OptionsPanel/Sens"));
        Assert.Equal("Medium", Text("Med"));
        Assert.Equal("Back", Text("MultiPanel/Back"));
        Assert.Equal("Submit", Text("Submit"));
        Assert.Equal("Multiplayer", Text("MultiPanel/Title"));
        Assert.Equal("Choose a game mode", Text("SinglePanel/Title"));
    }

    [Fact]
    public void PanelsOpenAndCloseWithBackdropAndBalanceRefreshes()
    {
        // A saved nickname keeps the nickname panel from opening, so only the backdrop of the
        // panel under test is seen.
        PlayerPrefs.SetString("NickName", "A");
        PlayerPrefs.SetInt("CarBought", 1);
        Load(1);
        // Each pair is a method suffix and its panel; OpenX shows panel and backdrop, CloseX hides
        // both.
        foreach (string[] p in new[] { new[] { "Options", "OptionsPanel" }, new[] { "Shop", "ShopPanel" },
            new[] { "Fuel", "FuelPanel" }, new[] { "Multi", "MultiPanel" }, new[] { "SingleList", "SinglePanel" } })
        {
            Click("Open" + p[0]);
            Assert.True(Obj(p[1]).activeSelf);
            Assert.True(Get<Image>("StandartMenuPanel").enabled);
            Click("Close" + p[0]);
            Assert.False(Obj(p[1]).activeSelf);
            Assert.False(Get<Image>("StandartMenuPanel").enabled);
        }
        // A balance written behind the menu's back is shown within 60 frames, with thousands
        // separators and two decimals.
        PlayerPrefs.SetInt("AccountBalance", 12500);
        Frames(60);
        Assert.Equal("CR 12,500.00", Text("MoneyText"));
    }

    [Fact]
    public void OptionsSaveAndAreRestoredOnNextStart()
    {
        Load(1);
        OpenOptions();
        // A bar value of 0.8 stores sensitivity 8 (ten times the bar), Gyro stores Steer 1, and
        // quality 1 switches the bark shader to Diffuse.
        Run("set SensBar Scrollbar.value 0.8", "click OptionsPanel Options.Sensitivity",
            "click OptionsPanel Options.GyroSteer", "click OptionsPanel Options.Qualiter 1");
        Assert.Equal(8f, PlayerPrefs.GetFloat("SensVal"), 4);
        Assert.Equal(8f, RCC_Settings.Instance.UIButtonSensitivity, 4);
        Assert.Equal(1, PlayerPrefs.GetInt("Steer"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal("Diffuse", Get<Quality>("WindZone").Bark.shader.name);
        // Clearing the accelerometer flag is undone on reload, because the stored Steer value
        // turns it back on.
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        Load(1);
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        OpenOptions();
        Assert.Equal(0.8f, Get<Scrollbar>("SensBar").value, 4);
        // On reopening, the choice markers sit on Gyro and on Med, the name of quality 1.
        Assert.Equal(At("Gyro"), At("Choosed"));
        Assert.Equal(At("Med"), At("QualityChooser"));
    }

    [Fact]
    public void SinglePlayLoadsTheSavedLevel()
    {
        PlayerPrefs.SetInt("Level", 4);
        Load(1);
        Click("SinglePlay");
        Frames(1);
        // Single play goes to scene 2 with LoadLevel 2 and Scenario mode, whatever saved level it
        // resumes.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Scenario", PlayerPrefs.GetString("Mode"));
        Assert.Equal(2, PlayerPrefs.GetInt("LoadLevel"));
    }

    [Fact]
    public void CareerPlayOpensGarageWithoutTruckElseLoadsGame()
    {
        Load(1);
        // Without a bought truck, career play stores LoadLevel 3; with CarBought set it stores 2
        // and Career mode.
        Click("CareerPlay");
        Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(3, PlayerPrefs.GetInt("LoadLevel"));
        PlayerPrefs.SetInt("CarBought", 1);
        Load(1);
        Click("CareerPlay");
        Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("LoadLevel"));
        Assert.Equal("Career", PlayerPrefs.GetString("Mode"));
    }

    [Fact]
    public void QuickGameJoinsAnOpenRoomAndLoadsMulti()
    {
        PlayerPrefs.SetInt("CarBought", 1);
        Load(1);
        // The host opens a room named Open, which QuickGame joins before scene 2 loads in Multi
        // mode.
        Run("room Open");
        Click("OpenMulti");
        Run("click MultiPanel MultiLobby.QuickGame");
        Assert.Equal("Open", PhotonNetwork.room.Name);
        Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Multi", PlayerPrefs.GetString("Mode"));
    }

    [Fact]
    public void FuelRefillsByMinutesWithCounterAndBar()
    {
        // 40 fuel stamped 30 minutes back refills to between 65 and 66, and the bar's y scale
        // follows as fuel over 100.
        Stamp(40, 0, 0, 30);
        Load(1);
        Assert.InRange(PlayerPrefs.GetFloat("Fuel"), 65f, 66f);
        Assert.InRange(Obj("Bar").transform.localScale.y, 0.65f, 0.66f);
        int count = int.Parse(Text("Timer").Split('/')[0]);
        // The counter is below its 7200 top, and rises by 5 to 7 over 360 frames.
        Assert.InRange(count, 4680, 4752);
        Frames(360);
        Assert.EndsWith("/7200 CL", Text("Timer"));
        Assert.InRange(int.Parse(Text("Timer").Split('/')[0]) - count, 5, 7);
        // The refill rewrites the stamp, so LastMin is the current minute.
        Assert.Equal(DateTime.Now.Minute, PlayerPrefs.GetFloat("LastMin"), 0);
    }

    [Fact]
    public void PurchasesDeclinedHereApprovedOnesGiveTheirGoodsAndReceiptsRestore()
    {
        Load(1);
        PlayerPrefs.SetFloat("Fuel", 10);
        // Without approval the purchase is declined and fuel stays at 10.
        Run("click Purchaser Purchaser.BuyProduct fill_fuel");
        Assert.Equal(10f, PlayerPrefs.GetFloat("Fuel"));
        foreach (string id in new[] { "fill_fuel", "episode_2", "infinite_fuel", "remove_ads" })
        {
            // Approval is raised before every buy, so no buy relies on it staying set from the one
            // before.
            UnityPurchasing.Approve = true;
            Run("click Purchaser Purchaser.BuyProduct " + id);
        }
        // Approved goods: a full tank, episode 2, infinite fuel and ADS 2, with the three shop
        // buttons hidden.
        Assert.Equal(100f, PlayerPrefs.GetFloat("Fuel"));
        Assert.Equal(2, PlayerPrefs.GetInt("Episode"));
        Assert.Equal(1, PlayerPrefs.GetInt("Infinity"));
        Assert.Equal(2, PlayerPrefs.GetInt("ADS"));
        Assert.False(Obj("Episode2").activeSelf || Obj("InfiniteFuel").activeSelf || Obj("RemoveAds").activeSelf);
        PlayerPrefs.DeleteAll();
        // After clearing every pref, receipts for the three non-consumables restore their goods on
        // the next start; fill_fuel has no receipt to restore.
        UnityPurchasing.Receipts.UnionWith(new[] { "episode_2", "infinite_fuel", "remove_ads" });
        Load(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Episode"));
        Assert.Equal(1, PlayerPrefs.GetInt("Infinity"));
        Assert.Equal(2, PlayerPrefs.GetInt("ADS"));
        Assert.False(Obj("Episode2").activeSelf || Obj("InfiniteFuel").activeSelf || Obj("RemoveAds").activeSelf);
    }

    [Fact]
    public void ResetKeysClearEverySetting()
    {
        Load(1);
        // Key j clears every pref; key t does too, even with a nickname saved.
        Run("key j");
        Frames(1);
        Assert.Empty(PlayerPrefs.All);
        PlayerPrefs.SetString("NickName", "A");
        Run("key t");
        Frames(1);
        Assert.Empty(PlayerPrefs.All);
    }

    // Rules and error paths.

    [Theory]
    [InlineData(4001, 0, 1, 3)]
    [InlineData(3000, 1001, 1, 3)]
    [InlineData(4000, 0, 1, 2)]
    [InlineData(3000, 0, 1, 1)]
    [InlineData(2000, 0, 3, 1)]
    [InlineData(2000, 0, 2, 0)]
    [InlineData(1000, 0, 8, 0)]
    public void FirstStartQualityFollowsMemory(int mem, int gfx, int cpu, int level)
    {
        // Rows trace the rule: 4001 MB gives 3 but 4000 gives 2, 1001 MB of graphics lifts 3000 MB
        // to 3, 2000 MB gives 1 with 3 cores but 0 with 2, and 1000 MB gives 0 even with 8 cores.
        Device(mem, gfx, cpu);
        Load(1);
        Assert.Equal(level, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(level, PlayerPrefs.GetInt("QualityMax"));
        Assert.Equal(level, QualitySettings.GetQualityLevel());
        // Above quality 1 the leaves use SpeedTree and full wind; at 1 or below,
        // Transparent/Diffuse and wind 0.2.
        Assert.Equal(level > 1 ? "Nature/SpeedTree" : "Transparent/Diffuse", Get<Quality>("WindZone").Leaf.shader.name);
        Assert.Equal(level > 1 ? 1f : 0.2f, Get<WindZone>("WindZone").windMain);
    }

    [Fact]
    public void KeptQualityWithoutMarkerGetsUpgradeGift()
    {
        // A stored quality without the BT55865 marker is treated as an upgrade: balance 1000000,
        // infinite fuel, and the marker set so it happens once.
        PlayerPrefs.SetInt("Quality", 1);
        Load(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(1000000, PlayerPrefs.GetInt("AccountBalance"));
        Assert.Equal(1, PlayerPrefs.GetInt("Infinity"));
        Assert.Equal(1, PlayerPrefs.GetInt("BT55865"));
    }

    [Fact]
    public void SensitivityStartsAtHalfAndSnapsBackBelowFloor()
    {
        Load(1);
        OpenOptions();
        Assert.Equal(0.5f, Get<Scrollbar>("SensBar").value);
        // 0.05 is below the floor, so the bar snaps back to 0.1 and the stored sensitivity stays
        // 5.
        Run("set SensBar Scrollbar.value 0.05", "click OptionsPanel Options.Sensitivity");
        Assert.Equal(0.1f, Get<Scrollbar>("SensBar").value);
        Assert.Equal(5f, PlayerPrefs.GetFloat("SensVal"));
    }

    [Fact]
    public void QualityAboveDeviceMaximumShowsError()
    {
        // This device's maximum is quality 1, so choosing 2 shows the error, keeps quality 1 with
        // the marker on Med, and marks High red.
        Device(2048, 512, 4);
        Load(1);
        OpenOptions();
        Run("click OptionsPanel Options.Qualiter 2");
        Assert.Equal("This quality level is too high for your device.", Text("Error"));
        Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(At("Med"), At("QualityChooser"));
        Assert.Equal(Color.red, Get<Text>("High").color);
        Assert.Equal(Color.white, Get<Text>("Med").color);
    }

    [Fact]
    public void SinglePlayAtLevel13ShowsFinishedPopupOncePerEightSeconds()
    {
        PlayerPrefs.SetInt("Level", 13);
        Load(1);
        // Two quick clicks at level 13 stay in scene 1 and make a single popup.
        Click("SinglePlay");
        Click("SinglePlay");
        Frames(30);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("You have finished every scenario level!", Text("StandartCanvas/PopUp(Clone)/Text"));
        Assert.Single(Get<Transform>("StandartCanvas").Cast<Transform>(), t => t.gameObject.name == "PopUp(Clone)");
        // The popup is gone within 550 frames in all, and a new click shows it again.
        Frames(520);
        Assert.Null(GameObject.Find("PopUp(Clone)"));
        Click("SinglePlay");
        Frames(1);
        Assert.NotNull(GameObject.Find("PopUp(Clone)"));
    }

    [Theory]
    [InlineData(10, 1, 0, 100)]
    [InlineData(10, 0, 2, 100)]
    [InlineData(90, 0, 1, 100)]
    public void FuelRefillsFullAfterNewDayOrTwoHoursAndCaps(float fuel, int days, int hours, float expected)
    {
        // A day back or two hours back fills any tank to 100, 90 fuel one hour back also caps at
        // 100, and the counter shows 7200/7200.
        Stamp(fuel, days, hours, 0);
        Load(1);
        Assert.Equal(expected, PlayerPrefs.GetFloat("Fuel"));
        Assert.Equal("7200/7200 CL", Text("Timer"));
    }

    [Fact]
    public void JoinWithNoRoomShowsErrorAndQuickGameCreatesOne()
    {
        PlayerPrefs.SetInt("CarBought", 1);
        Load(1);
        Click("OpenMulti");
        // Joining with no room shows MultiError and stays in scene 1; QuickGame then creates a
        // room and loads scene 2 in Multi mode.
        Run("click MultiPanel MultiLobby.JoinGame");
        Frames(1);
        Assert.True(Obj("MultiError").activeSelf);
        Assert.False(PhotonNetwork.inRoom);
        Assert.Equal(1, Application.loadedLevel);
        Run("click MultiPanel MultiLobby.QuickGame");
        Frames(1);
        Assert.True(PhotonNetwork.inRoom);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Multi", PlayerPrefs.GetString("Mode"));
    }

    [Theory]
    [InlineData("cr_10000", 100000)]
    [InlineData("cr_20000", 200000)]
    [InlineData("cr_50000", 500000)]
    [InlineData("cr_100000", 1000000)]
    public void ApprovedCreditPacksAddTheirAmount(string id, int amount)
    {
        // Quality with the marker already set skips the upgrade gift, so the balance starts at 5;
        // cr_10000 then gives 5 + 100000 = 100005.
        PlayerPrefs.SetInt("AccountBalance", 5);
        PlayerPrefs.SetInt("Quality", 0);
        PlayerPrefs.SetInt("BT55865", 1);
        Load(1);
        UnityPurchasing.Approve = true;
        Run("click Purchaser Purchaser.BuyProduct " + id);
        Assert.Equal(5 + amount, PlayerPrefs.GetInt("AccountBalance"));
    }
}

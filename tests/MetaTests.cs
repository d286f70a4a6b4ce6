// Menu and meta jobs (J15-J34 in jobs.md), each through the game's own classes as the scenes join them.
using System.Linq;
using LantaLin;
using UnityEngine;
using Xunit;
using static Harness;
using static LantaLin.SpecialData;

/// <summary>
/// Each test builds the game with Start, sometimes seeding PlayerPrefs in its callback. It then
/// drives the scenes with clicks and simulated seconds and checks balances, prefs and scene
/// objects. The expected counts rest on a fresh player's defaults: 5 energy (J19's unlimited
/// start), 50 coins (J17's shut bin), 10 gems (10 minus the 5-gem energy buy leaves J19's 5) and 1
/// closed-road booster (J20's refusal).
/// </summary>
public class MetaTests
{
    /// <summary>
    /// Scene paths the tests click and read. They must match the object names in the scenes, so
    /// renaming an object in the game needs the same rename here.
    /// </summary>
    const string Pin = "Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)", Info = "Menu/ShowInfoSectionLevel/infoLevel_UI_Menu",
        Shortfall = "Core/core_Ui/core_Ui_Upgrades/donotEnoughCoin", Shop = "Core/ShowerShopManager/managerIconsInShop/", GemShop = Shop + "iconGemShop/objPanel",
        GemPlus = "Menu/ui_Menu/showerEnergyAndCoinAndGem/showerGem_Menu/clickable_Ui_Plus", BoosterBuy = Shop + "iconBoosterShop/objPanel/BoosterShopManager/boosterShopControllers_0/clickable_Ui_Buy",
        EnergyWidget = "Menu/ShowerEnergy", Daily = "Menu/ShowerDailyRewardManager/info", CarShop = "Menu/ShowerCarShopManager/info/",
        Tasks = "Menu/ShowerDailyTaskManager", TasksPage = Tasks + "/showInfo", Medal = "Menu/showerAchivment/info/itemAchivments_0";

    /// <summary>
    /// Indexes Currencyies by the enum's integer value, so the array's order has to follow
    /// NameCurrency for the right balance to be read.
    /// </summary>
    static int Count(NameCurrency t) => CurrencyManager.Instance.data.Currencyies[(int)t].CountCurrency();

    /// <summary>The game logged no exception and no engine error (a handler that threw, an animation event nobody received).</summary>
    static void NoErrors() => Assert.DoesNotContain("ERROR", Log.ToString());

    /// <summary>
    /// Writes a balance under the key that J21 shows the game keeping, "currencyCount_" plus the
    /// currency name. The tests call it from Start's callback so the value is in place as the game
    /// starts.
    /// </summary>
    static void Seed(NameCurrency t, int n) => PlayerPrefs.SetInt("currencyCount_" + t, n);

    /// <summary>Moves a game timer's stored time as the game reads it (Timer keeps "OldTime"+its name; MidaLia.Time reads DateTime.Now).</summary>
    static void Stored(string timer, double seconds) =>
        PlayerPrefs.SetString("OldTime" + timer, Newtonsoft.Json.JsonConvert.SerializeObject(System.DateTime.Now.AddSeconds(seconds)));

    /// <summary>Level pins showing on the map.</summary>
    static int PinsOn() => Paths("parentOn/Pin(Clone)").Count(p => p.EndsWith("/clickable_Ui"));

    /// <summary>
    /// Start with no seed: one pin labelled "1", whose page reads "1-1" for section 1, level 1. The
    /// start button spends one of the default 5 energy, 5 - 1 = 4, and the level that Core hands to
    /// the game is the first level of the first section.
    /// </summary>
    [Fact]
    public void J15_PinFromLevelDataOpensInfoPageAndStartSpendsEnergyAndLoadsGamePlay()
    {
        // Start and Run come from the harness; Run advances simulated seconds so the scene load
        // can finish before GameManager and Menu are checked.
        Start();
        Assert.Equal(1, PinsOn());
        Assert.Equal("1", Text(Pin + "/text"));
        Click(Pin + "/clickable_Ui");
        Assert.Equal("1-1", Text(Info + "/txtShowIndexLevel"));
        Click(Info + "/startButton");
        Run(3);
        Assert.Equal(4, Count(NameCurrency.Energy));
        Assert.NotNull(Get<GameManager>());
        Assert.Null(Get<Menu>());
        Assert.Same(MetaLevels.Instance.sectionLevels[0].levels[0], Core.Instance.ReturnLevel());
    }

    [Fact]
    public void J15_PinOfAFinishedSectionOpensNoInfoPage()
    {
        // A stored level index of 3 is one past section 0's last level, which J16 below shows at
        // index 2. That marks the whole section finished, so its pin opens no info page.
        Start(() => PlayerPrefs.SetInt("IndexLevelInSectionSection_00", 3));
        Click(Pin + "/clickable_Ui");
        Assert.Null(Find(Info));
    }

    [Fact]
    public void J16_WonLevelIsFinishedAndOpensTheNext()
    {
        // Seeded at 3 energy, and the pin is clicked but Start is never pressed, so nothing is
        // spent. The test then expects the win to leave 4.
        Start(() => Seed(NameCurrency.Energy, 3));
        Click(Pin + "/clickable_Ui");
        Core.Instance.EndGamePlay(true);
        Assert.Equal(4, Count(NameCurrency.Energy));
        // Reloading the menu makes it rebuild from the saved level data. The first level is then
        // marked finished, and the same pin opens level "1-2".
        Scenes.Load(SceneEnum.Menu);
        Run(3);
        Assert.True(MetaLevels.Instance.sectionLevels[0].levels[0].finished);
        Assert.Equal(1, MetaLevels.Instance.IndexSectionLevels);
        Click(Pin + "/clickable_Ui");
        Assert.Equal("1-2", Text(Info + "/txtShowIndexLevel"));
        NoErrors();
    }

    [Fact]
    public void J16_ASectionsLastLevelWonTwiceLeavesTheSectionFinished()
    {
        // Stored index 2 is section 0's last level. Winning it twice must leave IndexLevel at 3,
        // one past the last level, not 4, and that level must stay finished.
        Start(() => PlayerPrefs.SetInt("IndexLevelInSectionSection_00", 2));
        Click(Pin + "/clickable_Ui");
        Core.Instance.EndGamePlay(true);
        Core.Instance.EndGamePlay(true); // the same level won again
        Assert.Equal(3, MetaLevels.Instance.sectionLevels[0].IndexLevel);
        Assert.True(MetaLevels.Instance.sectionLevels[0].levels[2].finished);
    }

    [Fact]
    public void J16_LostLevelOpensNothingAndTheLastSectionStaysTheLast()
    {
        // Sections are indexed from 0, so index 8 is the ninth pin and shows as "9-1". Both bin
        // indexes are set to 2 so no bin hides the pins up to that section.
        const int last = 8; // Section_08
        Start(() => { PlayerPrefs.SetInt("IndexSectionLevels", last); PlayerPrefs.SetInt("IndexBinActive", 2); PlayerPrefs.SetInt("MainIndexBinActive", 2); });
        Click(Pin + "[" + last + "]/clickable_Ui");
        Assert.Equal("9-1", Text(Info + "/txtShowIndexLevel"));
        // A loss leaves the section's IndexLevel at 0. A win on the last section keeps
        // IndexSectionLevels at 8 instead of moving past the end, and nine pins (8 + 1) show after
        // the reload.
        Core.Instance.EndGamePlay(false);
        Assert.Equal(0, MetaLevels.Instance.sectionLevels[last].IndexLevel);
        Core.Instance.EndGamePlay(true);
        Assert.Equal(last, MetaLevels.Instance.IndexSectionLevels);
        Scenes.Load(SceneEnum.Menu);
        Run(3);
        Assert.Equal(last + 1, PinsOn());
        NoErrors();
    }

    [Fact]
    public void J17_BinOpenedWithKeysGivesRewardsAndShowsThePinsBehindIt()
    {
        // One key and IndexSectionLevels 2: section 2's pin stays hidden behind the first bin, so
        // only two pins show.
        Start(() => { Seed(NameCurrency.Key, 1); PlayerPrefs.SetInt("IndexSectionLevels", 2); });
        Assert.Equal(2, PinsOn()); // Section_02 waits behind the wooden bin
        Click("Menu/BinManager/Bins_0/obj");
        // Opening the bin spends the key, 1 → 0, and pays 30 coins (50 → 80) and 1 gem (10 → 11).
        // The hidden pin then shows, 2 → 3.
        Run(2);
        Assert.Equal(0, Count(NameCurrency.Key));
        Assert.Equal(80, Count(NameCurrency.Coin));
        Assert.Equal(11, Count(NameCurrency.Gem));
        Assert.Equal(3, PinsOn());
        NoErrors();
    }

    [Fact]
    public void J17_BinStaysShutWithoutEnoughKeys()
    {
        // With no keys seeded the click on the bin changes nothing: coins stay at the default 50
        // and section 2's pin stays hidden.
        Start(() => PlayerPrefs.SetInt("IndexSectionLevels", 2));
        Click("Menu/BinManager/Bins_0/obj");
        Assert.Equal(50, Count(NameCurrency.Coin));
        Assert.Equal(2, PinsOn());
    }

    [Fact]
    public void J18_UpgradeBoughtWithCoinsAndWithGemsForTheShortfallIsUsedByTheLevel()
    {
        // With 100 coins, the gate's first tier costs 60 (100 → 40), and its row then shows index
        // "1".
        Start(() => Seed(NameCurrency.Coin, 100));
        Click(Pin + "/clickable_Ui");
        Click(Info + "/upgradeButton");
        Click("Core/UpGradeManager/numberGate/button");
        Assert.NotNull(Find("Core/UpGradeManager/panelInfoItem/image/stars/offStars_0")); // level 0: no star filled, the first one empty
        Click("Core/UpGradeManager/panelInfoItem/coin/objValue");
        Assert.Equal(40, Count(NameCurrency.Coin));
        Assert.Equal("1", Text("Core/UpGradeManager/numberGate/script_indexUpGrade/showIndex"));
        // The police car costs more than the 40 coins left. The shortfall page asks 4 gems; paying
        // takes all 40 coins and 4 of the 10 gems, leaving 0 and 6, and raises indexPoliceCar to
        // 1.
        Click("Core/UpGradeManager/policeCar/button");
        Click("Core/UpGradeManager/panelInfoItem/coin/objValue");
        Assert.Equal("4", Text(Shortfall + "/txt_ValueGem"));
        Click(Shortfall + "/b_Upgrade");
        Assert.Equal(0, Count(NameCurrency.Coin));
        Assert.Equal(6, Count(NameCurrency.Gem));
        Assert.Equal(1, Dataset_LevelUp.Instance.city[0].indexPoliceCar);
        NoErrors();
        Click("Core/UpGradeManager/bttn_Exit");
        // After the upgrade page closes, the same level is started. The gameplay scene is expected
        // to hold places_2.
        Click(Info + "/startButton");
        Run(3);
        Assert.NotNull(Find("GamePlay/PlaceManager/places_2"));
    }

    [Fact]
    public void J18_UpgradeRefusedWithoutCoinsAndGemsAndFreeAtTheTopTier()
    {
        // Zero coins and gems, and the first city's gate is already at 1, its top tier, as the
        // missing Buy on the gate row shows below.
        Start(() => { Seed(NameCurrency.Coin, 0); Seed(NameCurrency.Gem, 0); PlayerPrefs.SetInt("indexGateCity_01", 1); });
        Click(Pin + "/clickable_Ui");
        Click(Info + "/upgradeButton");
        // The dog's Buy opens the shortfall page. Its upgrade button, with no gems, opens the gem
        // shop instead, and indexDog stays 0.
        Click("Core/UpGradeManager/dog/button");
        Click("Core/UpGradeManager/panelInfoItem/coin/objValue");
        Click(Shortfall + "/b_Upgrade");
        Assert.Equal(0, Dataset_LevelUp.Instance.city[0].indexDog);
        Assert.NotNull(Find(GemShop));
        Click("Core/ShowerShopManager/clickable_Ui_Exit");
        // At the top tier the row has no Buy. indexGate stays 1 and both balances stay 0.
        Click("Core/UpGradeManager/numberGate/button");
        Assert.Null(Find("Core/UpGradeManager/panelInfoItem/coin/objValue")); // the top tier has no Buy to tap
        Assert.Equal(1, Dataset_LevelUp.Instance.city[0].indexGate);
        Assert.Equal(0, Count(NameCurrency.Coin) + Count(NameCurrency.Gem));
    }

    [Fact]
    public void J18_APriceIsSpentWholeOrNotAtAll_AShortPressOffersOneRaise_APressOnceItIsCoveredBuys()
    {
        Start(() => { Seed(NameCurrency.Coin, 0); Seed(NameCurrency.Gem, 0); });
        // Adds 5 gems to the dog's first-tier price, next to its coin price. Together they make a
        // two-currency price.
        Dataset_LevelUp.Instance.city[0].dog.Infos[0].currencies.Add(new CurrencyManager.CurrencyNeeded { type = NameCurrency.Gem, count = 5 }); // a price in two currencies
        const string Buy = "Core/UpGradeManager/panelInfoItem/coin/objValue";
        Click(Pin + "/clickable_Ui");
        Click(Info + "/upgradeButton");
        int offers = 0;
        // Counts each time the upgrade manager raises its shortfall event.
        Get<UpGradeManager>().a_DonotEnoughCoin += (need, raise) => offers++;
        Click("Core/UpGradeManager/dog/button");
        Click(Buy);
        Assert.Equal(1, offers); // both currencies short
        Click(Shortfall + "/clickable_Ui_Exit");
        // With 40 coins but no gems the buy is still refused and the coins stay at 40, so no
        // currency is spent before every part of the price is covered.
        CurrencyManager.Instance.AddCurrency(NameCurrency.Coin, 40);
        Click(Buy);
        Assert.Equal(40, Count(NameCurrency.Coin)); // the gems are still short
        Click(Shortfall + "/clickable_Ui_Exit");
        CurrencyManager.Instance.AddCurrency(NameCurrency.Gem, 5);
        // With 40 coins and 5 gems the buy goes through and spends both to 0. That shows the dog's
        // coin price is exactly 40.
        Click(Buy);
        Assert.Equal(1, Dataset_LevelUp.Instance.city[0].indexDog);
        Assert.Equal(0, Count(NameCurrency.Coin) + Count(NameCurrency.Gem));
        NoErrors();
    }

    [Fact]
    public void J19_EnergyRefillsOverTimeAndIsBoughtWithGems()
    {
        // Energy 1 and an energy timer stored 590 s in the past. On start the elapsed time already
        // adds one unit, 1 → 2, and 8 more simulated seconds add the next, 2 → 3.
        Start(() => { Seed(NameCurrency.Energy, 1); Stored("TimerEnergy", -590); });
        Assert.Equal(2, Count(NameCurrency.Energy));
        Run(8);
        Assert.Equal(3, Count(NameCurrency.Energy));
        // The gem purchase fills energy to 5 from 3 and costs 5 of the 10 gems.
        Click(EnergyWidget + "/clickable_Ui_Plus");
        Click(EnergyWidget + "/showerInfoBuyEnergy/clickable_Ui_payGem");
        Assert.Equal(5, Count(NameCurrency.Energy));
        Assert.Equal(5, Count(NameCurrency.Gem));
        NoErrors();
    }

    [Fact]
    public void J19_UnlimitedEnergyAddedAsARewardSkipsTheEnergyCostForAWhile()
    {
        // Adding 60 of UnLimitedEnergy hides the energy widget. Starting the level then leaves
        // energy at 5 instead of spending one.
        Start();
        CurrencyManager.Instance.AddCurrency(NameCurrency.UnLimitedEnergy, 60);
        Assert.Null(Find(EnergyWidget));
        Click(Pin + "/clickable_Ui");
        Click(Info + "/startButton");
        Run(3);
        Assert.Equal(5, Count(NameCurrency.Energy));
        Assert.NotNull(Get<GameManager>());
        // After the 60 s have run, the unlimited flag is expected to be off.
        Run(60);
        Assert.False(EnergyManager.Instance.dataEnergy.unLimitEnrgy.IsunLimit);
    }

    [Fact]
    public void J19_EnergyNeverAboveMaxAndStartRefusedWithoutEnergy()
    {
        // Energy 4 and a timer stored three hours back: the refill stops at 5, and AddValue(1) at
        // 5 still leaves 5.
        Start(() => { Seed(NameCurrency.Energy, 4); Seed(NameCurrency.Gem, 0); Stored("TimerEnergy", -3 * 3600); });
        Assert.Equal(5, Count(NameCurrency.Energy));
        EnergyManager.Instance.AddValue(1);
        Assert.Equal(5, Count(NameCurrency.Energy));
        // Energy is set to 0 straight on the currency. Start is then refused: the menu stays
        // loaded and the level page closes.
        CurrencyManager.Instance.data.Currencyies[(int)NameCurrency.Energy].SetCurrency(0);
        Click(Pin + "/clickable_Ui");
        Click(Info + "/startButton");
        Run(1);
        Assert.NotNull(Get<Menu>());
        Assert.Null(Find(Info));
        // After the no-energy message, the gem purchase with 0 gems leaves energy at 0 and opens
        // the gem shop.
        Click("Menu/ShowInfoSectionLevel/objMassageHaveNotEnergy/clickable_Ui_PaneMassageNoEnergy_Ok");
        Click(EnergyWidget + "/showerInfoBuyEnergy/clickable_Ui_payGem");
        Assert.Equal(0, Count(NameCurrency.Energy));
        Assert.NotNull(Find(GemShop));
    }

    [Fact]
    public void J20_PackPaidOnceOnlyBoosterForGemsVipCarForEskenas()
    {
        Start(() => Seed(NameCurrency.Eskenas, 8));
        // Makes the Bazaar purchase answer with a product id equal to the requested SKU, so the
        // pack purchase succeeds.
        AndroidJavaClass.BazaarPurchaseData = sku => "{\"productId\":\"" + sku + "\"}";
        // The finally block clears this static answer so later tests see no purchase data; J32
        // relies on that to get a failed purchase.
        try
        {
            Click(GemPlus);
            Click(Shop + "iconSpecialPackage/clickable_Ui");
            // The pack is bought twice, but it pays only once: coins go 50 + 200 = 250 and
            // boosters 1 + 1 = 2. Its item then shows as bought.
            Click(Shop + "iconSpecialPackage/objPanel/items1.item/buyBtn");
            Run(1);
            Click(Shop + "iconSpecialPackage/objPanel/items1.item/buyBtn");
            Run(1);
        }
        finally { AndroidJavaClass.BazaarPurchaseData = null; }
        Assert.Equal(250, Count(NameCurrency.Coin));
        Assert.Equal(2, Count(NameCurrency.BoosterClosedRoad));
        Assert.NotNull(Find(Shop + "iconSpecialPackage/objPanel/items1.item/objBought"));
        Click(Shop + "iconBoosterShop/clickable_Ui");
        // One booster costs 2 gems (10 → 8) and adds one (2 → 3).
        Click(BoosterBuy);
        Assert.Equal(8, Count(NameCurrency.Gem));
        Assert.Equal(3, Count(NameCurrency.BoosterClosedRoad));
        Click("Menu/ShowerCarShopManager/icon/clickable_Ui");
        // The first VIP car costs 3 eskenas (8 → 5). The right arrow moves to the second car,
        // showing the left arrow and the second filled circle.
        Click(CarShop + "showerCarsInShop_0/objPrice/clickable_Ui_price");
        Assert.Equal(5, Count(NameCurrency.Eskenas));
        Click(CarShop + "objRightArrow/rightArrow");
        Assert.NotNull(Find(CarShop + "objLeftArrow/leftArrow"));
        Assert.NotNull(Find(CarShop + "showerCarShop_Circles/objCirclesFull_1"));
        Assert.Null(Find(CarShop + "showerCarShop_Circles/objCirclesFull_0"));
        // The second car costs the remaining 5 eskenas (5 → 0). Both cars then show as bought.
        Click(CarShop + "showerCarsInShop_1/objPrice/clickable_Ui_price");
        Assert.Equal(0, Count(NameCurrency.Eskenas));
        Assert.True(CarShopManager.Instance.ReturnDataTypeVehicle().vipCars[1].isBuy);
        Assert.NotNull(Find(CarShop + "showerCarsInShop_0/objBought"));
        Assert.NotNull(Find(CarShop + "showerCarsInShop_1/objBought"));
        NoErrors();
    }

    [Fact]
    public void J20_ShopsRefuseWithoutGemsOrEskenas()
    {
        // With 0 gems the booster buy is refused, the booster count stays at the default 1, and
        // the message about missing gems opens.
        Start(() => Seed(NameCurrency.Gem, 0));
        Click(GemPlus);
        Click(Shop + "iconBoosterShop/clickable_Ui");
        Click(BoosterBuy);
        Assert.Equal(1, Count(NameCurrency.BoosterClosedRoad));
        Assert.NotNull(Find("Core/gem/massageDonothaveGem"));
        Click("Menu/ShowerCarShopManager/icon/clickable_Ui");
        // The first car's price with no eskenas opens the eskenas shop, and the car stays
        // unbought.
        Click(CarShop + "showerCarsInShop_0/objPrice/clickable_Ui_price");
        Assert.False(CarShopManager.Instance.ReturnDataTypeVehicle().vipCars[0].isBuy);
        Assert.NotNull(Find(CarShop + "showerCurrency/eskenasShop"));
        Click(CarShop + "showerCurrency/eskenasShop/clickable_Ui_Exit");
        // Two steps right reach a car with no right arrow, the last one shown. Closing the shop
        // and opening it again goes back to the first car.
        Click(CarShop + "objRightArrow/rightArrow");
        Run(1);
        Click(CarShop + "objRightArrow/rightArrow");
        Assert.Null(Find(CarShop + "objRightArrow/rightArrow"));
        Click(CarShop + "clickable_Ui_exit");
        Click("Menu/ShowerCarShopManager/icon/clickable_Ui"); // it opens again on the first car
        Assert.NotNull(Find(CarShop + "objRightArrow/rightArrow"));
        Assert.NotNull(Find(CarShop + "showerCarShop_Circles/objCirclesFull_0"));
        NoErrors();
    }

    [Fact]
    public void J21_CurrenciesAreAddedUsedAndKeptInPlayerPrefs()
    {
        // Reads the coin currency object directly to test its add, use and check methods apart
        // from the UI.
        Start();
        var coin = CurrencyManager.Instance.data.Currencyies[(int)SpecialData.NameCurrency.Coin];
        int before = coin.CountCurrency();
        // Use with exactly the whole balance, before + 25, succeeds and empties it. Check for 1
        // coin then fails on the empty balance.
        coin.AddCurrency(25, SpecialData.Reason.Ads);
        Assert.True(new CurrencyManager.CurrencyNeeded { type = SpecialData.NameCurrency.Coin, count = before + 25 }.Use(SpecialData.Reason.Ads));
        Assert.False(new CurrencyManager.CurrencyNeeded { type = SpecialData.NameCurrency.Coin, count = 1 }.Check(false));
        // Adding 7 to the empty balance stores 7 under "currencyCount_Coin". After a simulated
        // second the menu wallet reads "7".
        coin.AddCurrency(7, SpecialData.Reason.Ads);
        Assert.Equal(7, PlayerPrefs.GetInt("currencyCount_" + coin.name));
        Run(1);
        Assert.Equal("7", Text("Menu/Wallet_Coin/shower_Txt"));
    }

    [Fact]
    public void J21_ACurrencyAddedFromAPlaceFliesToItsTrackOnce()
    {
        Start();
        var bag = Get<BagManager>();
        // Gives the key currency a track that leads to the bag, so an add from a place has
        // somewhere to fly.
        CurrencyManager.Instance.data.Currencyies[(int)NameCurrency.Key].dataTrCurrencies.Add(new CurrencyShowerController.DataTr { bagManager = bag });
        // Passing a transform makes the add send one icon on its way to the bag, so
        // indexAddCurrency is 1. After 3 s the icon has arrived and the index is back to 0.
        CurrencyManager.Instance.AddCurrency(new CurrencyManager.CurrencyNeeded { type = NameCurrency.Key, count = 1 }, false, false, bag.transform);
        Assert.Equal(1, bag.indexAddCurrency); // one icon on its way to the bag
        Run(3);
        Assert.Equal(0, bag.indexAddCurrency);
        NoErrors();
    }

    [Fact]
    public void J22_DailyRewardClaimedOnceADayAndTheNextDaysRewardTheDayAfter()
    {
        // Day 1's claim pays 10 coins (50 → 60).
        Start();
        Click(Daily + "/buttons/objClaim");
        Run(1);
        Assert.Equal(60, Count(NameCurrency.Coin));
        Assert.Null(Find(Daily)); // the page closes as a whole
        // Moving the timer a day and a minute back and reloading the menu opens day 2. Its claim
        // pays a gem (10 → 11) and stores IndexPassDay 2.
        Stored("TimerDailyReward", -86400 - 60);
        Scenes.Load(SceneEnum.Menu);
        Run(3);
        Click(Daily + "/buttons/objClaim");
        Assert.Equal(11, Count(NameCurrency.Gem));
        Assert.Equal(2, PlayerPrefs.GetInt("IndexPassDay"));
        Click("Menu/ShowerDailyRewardManager/icon/clickable_Ui");
        Click(Daily + "/clickable_Ui_Exit");
        Assert.Null(Find(Daily));
        NoErrors();
    }

    [Fact]
    public void J22_MissingADayStartsOverAndAClaimWithNoVideoPaysThePlainReward()
    {
        // IndexPassDay 2 with the last claim two days and an hour back. The missed day restarts
        // the run, so day 1's 10 coins are paid (50 → 60) and IndexPassDay becomes 1.
        Start(() => { PlayerPrefs.SetInt("IndexPassDay", 2); Stored("TimerDailyReward", -2 * 86400 - 3600); });
        // The video claim with no ad available still pays the plain reward and shows the no-ads
        // message.
        Click(Daily + "/buttons/objClaimVedio");
        Run(1);
        Assert.Equal(60, Count(NameCurrency.Coin));
        Assert.Equal(1, PlayerPrefs.GetInt("IndexPassDay"));
        Assert.NotNull(Find("Core/Core_MassageDonotExistAds"));
        // After the reload on the same day no claim button is shown.
        Scenes.Load(SceneEnum.Menu);
        Run(3);
        Assert.Null(Find(Daily + "/buttons/objClaim"));
        NoErrors();
    }

    [Fact]
    public void J22_AWatchedVideoDoublesTheDaysRewardOnceAndTheLastDayStartsOver()
    {
        Start(() => { PlayerPrefs.SetInt("IndexPassDay", 1); Stored("TimerDailyReward", -86400 - 60); });
        // Takes the last registered ad listener so the test can report a closed rewarded ad as the
        // ad service would.
        var listener = AdiveryUnity.Adivery.Listeners[^1];
        Click(Daily + "/buttons/objClaimVedio"); // no ad: the plain reward of day 2, a gem
        listener.OnRewardedAdClosed(null, new AdiveryUnity.AdiveryReward { IsRewarded = true }); // then one watched: day 3's 30 coins twice
        // Day 2's gem (10 → 11), then day 3's 30 coins paid twice, 50 + 2 × 30 = 110. The stored
        // reward count stays 30, so the doubling does not change the data.
        Assert.Equal(11, Count(NameCurrency.Gem));
        Assert.Equal(110, Count(NameCurrency.Coin));
        Assert.Equal(30, DailyAwardManager.Instance.ReturnData().rewards[2].currencyNeeded.count);
        Assert.Equal(0, PlayerPrefs.GetInt("IndexPassDay")); // the last day's claim starts the days over
    }

    [Fact]
    public void J22_AfterALongGapTheDayTimerEndsOnce()
    {
        int ends = 0;
        // The daily timer is stored a day and an hour back, and Start runs zero simulated seconds
        // so the timer has not ticked yet.
        Start(() => Stored("TimerDailyReward", -86400 - 3600), seconds: 0);
        Run(Frame); // Core is built; its timers start on the next frame
        // Subscribing after the first frame catches the timer's end. Three more seconds must raise
        // it exactly once, not once per missed period.
        DailyAwardManager.Instance.a_EndTimer += n => ends++;
        Run(3);
        Assert.Equal(1, ends);
    }

    [Fact]
    public void J23_TheMenuStartedBeforeCoreShowsTheTasksPage()
    {
        // Starting from the Menu scene instead of the usual path must log no error and still open
        // the tasks page with its first item.
        Start(scene: "Menu");
        NoErrors();
        Click(Tasks + "/clickable_Ui_OnClickIcon");
        Assert.NotNull(Find(TasksPage + "/showItemDailyTasks_0"));
    }

    [Fact]
    public void J23_DailyTaskProgressedFromPlayIsCollectedAndRefreshedForGems()
    {
        Start();
        // IndexXhangeDailyTask 1 marks today's video refresh as used, so the next refresh is paid
        // in gems.
        PlayerPrefs.SetInt("IndexXhangeDailyTask", 1); // today's first refresh was by video; the next costs gems
        var items = DailyTaskManager.Instance.ReturnItemsDailyTask();
        var first = items[0].ReturnInfo();
        // Reporting the first task's target value completes it. Collecting pays 1 gem (10 → 11),
        // marks it collected and removes its collect button.
        Core.Instance.AddDailyTask(first.typeDailyTask, first.targetValue);
        Click(Tasks + "/clickable_Ui_OnClickIcon");
        Click(TasksPage + "/showItemDailyTasks_0/collect/clickable_Ui");
        Assert.Equal(11, Count(NameCurrency.Gem)); // a task's reward, as its label says
        Assert.True(items[0].ReturnCollect());
        Assert.Null(Find(TasksPage + "/showItemDailyTasks_0/collect"));
        var second = items[1].ReturnInfo().typeDailyTask;
        // The refresh costs 2 gems (11 → 9) and must give the second item a different task type.
        Click(TasksPage + "/showItemDailyTasks_1/refresh/clickable_Ui");
        Assert.Equal(9, Count(NameCurrency.Gem));
        Assert.NotEqual(second, items[1].ReturnInfo().typeDailyTask);
        NoErrors();
    }

    [Fact]
    public void J23_RefreshNeedsAVideoFirstThenGemsAndAllTasksDoneGiveTheBigRewardUntilTheDailyReset()
    {
        Start(() => Seed(NameCurrency.Gem, 0));
        var items = DailyTaskManager.Instance.ReturnItemsDailyTask();
        var kept = items[0].ReturnInfo().typeDailyTask;
        Click(Tasks + "/clickable_Ui_OnClickIcon");
        // With the counter at 0 the refresh needs a video. None is available, so the no-ads
        // message shows.
        Click(TasksPage + "/showItemDailyTasks_0/refresh/clickable_Ui");
        Assert.NotNull(Find("Core/Core_MassageDonotExistAds"));
        // With the counter at 1 and 0 gems, the refresh shows the gem message and the task keeps
        // its type.
        PlayerPrefs.SetInt("IndexXhangeDailyTask", 1);
        Click(TasksPage + "/showItemDailyTasks_0/refresh/clickable_Ui");
        Assert.NotNull(Find("Core/gem/massageDonothaveGem"));
        Assert.Equal(kept, items[0].ReturnInfo().typeDailyTask);
        // The loop completes and collects all three tasks, reopening the page each time, for 1 gem
        // each.
        for (int i = 0; i < 3; i++)
        {
            Core.Instance.AddDailyTask(items[i].ReturnInfo().typeDailyTask, items[i].ReturnInfo().targetValue);
            Click(Tasks + "/clickable_Ui_OnClickIcon");
            Click(TasksPage + "/showItemDailyTasks_" + i + "/collect/clickable_Ui");
        }
        // The big reward adds 2, so the total is 3 × 1 + 2 = 5.
        Click(TasksPage + "/tasks/reward/obj/clickable_Ui");
        Assert.Equal(5, Count(NameCurrency.Gem)); // a gem a task and two for all three
        // A day-old task timer and a menu reload reset the done count to 0 and clear every
        // collected flag.
        Stored("TimerDailyTask", -86400 - 60);
        Scenes.Load(SceneEnum.Menu);
        Run(3);
        Assert.Equal(0, DailyTaskManager.Instance.ReturnIndexDoTask());
        Assert.All(items, item => Assert.False(item.ReturnCollect()));
        NoErrors();
    }

    [Fact]
    public void J24_AchievementTierClaimedForItsRewardOpensTheNextTier()
    {
        Start();
        // Two crossings reach the first tier. Its claim pays a gem (10 → 11) and the bar moves to
        // the next tier's "2 / 10", keeping the progress already made.
        Core.Instance.AddAchivment(AchivmentsData.TypeAchivment.crossVehicle, 2);
        Click("Menu/showerAchivment/icon/clickable_Ui");
        Click(Medal + "/getButton/clickable_Ui");
        Assert.Equal(11, Count(NameCurrency.Gem)); // the tier's reward, as its label says
        Assert.Equal("2 / 10", Text(Medal + "/txt_progressBar"));
        Assert.Null(Find(Medal + "/getButton/clickable_Ui"));
        NoErrors();
    }

    [Fact]
    public void J24_ProgressStopsAtTheTargetAndTheLastTierCompletesTheAchievement()
    {
        // Stored tier index 1, and 50 crossings are added. The bar caps at "10 / 10", and claiming
        // the last tier pays a gem (11 → 12) and marks the first section of achievements
        // completed.
        Start(() => PlayerPrefs.SetInt("IndexInfoAchivmentCross", 1));
        Core.Instance.AddAchivment(AchivmentsData.TypeAchivment.crossVehicle, 50);
        Click("Menu/showerAchivment/icon/clickable_Ui");
        Assert.Equal("10 / 10", Text(Medal + "/txt_progressBar"));
        Click(Medal + "/getButton/clickable_Ui");
        Assert.Equal(12, Count(NameCurrency.Gem));
        Assert.True(AchivmentManager.Instance.ReturnAchivmentData().sectionAchivments[0].completed);
        Assert.Null(Find(Medal + "/getButton/clickable_Ui"));
    }
}

// Menu services (J25-J34 in jobs.md), each through the game's own classes as the scenes join them.
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Like MetaTests, each test rebuilds the game with Start, seeding PlayerPrefs first when needed.
/// Several tests point PlayerPrefs at a file of their own so one Start can read what an earlier
/// Start saved.
/// </summary>
public class ServicesTests
{
    /// <summary>
    /// Scene paths shared by the tests below; each must match the object names in the scenes.
    /// </summary>
    const string Bottle = "Menu/managerMenu/waterBottle/shower/", Info = Bottle + "showInfo/";
    const string Pin = "Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)/clickable_Ui";
    const string Settings = "Menu/showerSetting/";
    const string Car = "GamePlay/Ui/hud/showInformationManager/showInformationCar/informationCard/";
    const string Person = "GamePlay/Ui/hud/showInformationManager/showInformationPerson/";
    const string BuyGems = "Core/ShowerShopManager/managerIconsInShop/iconGemShop/objPanel/items0.item/buyBtn";
    const string Guide = "Core/PersonInTutorialManager/personInTutorial_RightSide/";
    const string NoAd = "Core/Core_MassageDonotExistAds/";
    /// <summary>
    /// Finds the currency by its name rather than by index. A name with no currency makes
    /// Array.Find return null, so the CountCurrency call throws.
    /// </summary>
    static int Count(string currency) => System.Array.Find(CurrencyManager.Instance.data.Currencyies, c => c.name == currency).CountCurrency();

    [Fact]
    public void J25_WaterBottleFillsOverTimeIsCollectedUpgradedAndSkippedForGems()
    {
        // Tutorial index 23 is the first at which the bottle shows; the next test shows it hidden
        // at 22.
        Start(() => PlayerPrefs.SetInt("indexTutorial", 23));
        Click(Bottle + "clickable");
        Assert.Null(Find(Info + "getButton"));
        // One fill period fills the bottle to its capacity of 2. Collecting pays 2 PowerUpSeller
        // and removes the get button.
        Run(601); // one fill period (WaterBottle.json timeFill)
        Click(Info + "getButton/clickable_Ui");
        Assert.Equal(2, Count("PowerUpSeller"));
        Assert.Null(Find(Info + "getButton"));
        // 50 coins take the default 50 to 0. The capacity reads "4", and the missing upgrade
        // button marks the top tier.
        Click(Info + "upgradeButton/clickable_Ui"); // capacity 2 -> 4 for 50 coins; the top tier has no upgrade
        Assert.Equal(0, Count("Coin"));
        Assert.Equal("4", Text(Info + "upgradeButton/textNowCapecity"));
        Assert.Null(Find(Info + "upgradeButton/clickable_Ui"));
        Click(Info + "skipButton/clickable_Ui"); // 9 whole minutes left, 1 gem a 5 minutes
        // Nine whole minutes at one gem per five minutes gives 9 / 5 = 1 with the remainder
        // dropped. Paying takes 10 → 9 gems, and the skip adds one PowerUpSeller, 2 → 3.
        Assert.Equal("1", Text(Info + "skipPanel/txt_ValueGem"));
        Click(Info + "skipPanel/clickable_Ui_Gem");
        Assert.Equal(9, Count("Gem"));
        Assert.Equal(3, Count("PowerUpSeller"));
    }

    [Fact]
    public void WaterBottle_HiddenBeforeItsTutorial_FullBottleStopsAtCapacity_UpgradeNeedsItsPrice()
    {
        // The first Start shows the bottle hidden before its tutorial; the second rebuilds the
        // game with new prefs.
        Start(() => PlayerPrefs.SetInt("indexTutorial", 22)); // a player before the water bottle's tutorial
        Assert.Null(Find(Bottle + "clickable"));
        // EndTimewaterBottle 1 with PowerUpSeller already at 2. Collecting leaves 2, so the count
        // does not go over the capacity of 2.
        Start(() => { PlayerPrefs.SetInt("indexTutorial", 23); PlayerPrefs.SetInt("EndTimewaterBottle", 1);
            PlayerPrefs.SetInt("currencyCount_PowerUpSeller", 2); PlayerPrefs.SetInt("currencyCount_Coin", 49); });
        Click(Bottle + "clickable");
        Click(Info + "getButton/clickable_Ui");
        Assert.Equal(2, Count("PowerUpSeller"));
        // 49 coins are one short of the 50-coin upgrade, so coins and capacity stay unchanged.
        Click(Info + "upgradeButton/clickable_Ui");
        Assert.Equal(49, Count("Coin"));
        Assert.Equal("2", Text(Info + "upgradeButton/textNowCapecity"));
    }

    [Fact]
    public void J26_NoAdIsAvailable_TheGameSaysSoAndTheCallerIsAnsweredNo_TheInterstitialPassesSilently()
    {
        Start();
        bool? watched = null;
        // With no ad loaded, the callback is answered false at once and the no-ads message opens.
        // Its OK button closes the message.
        VidioManager.Instance.PlayVideo(r => watched = r);
        Assert.False(watched);
        Assert.NotNull(Find(NoAd + "okClick"));
        Click(NoAd + "okClick");
        Assert.Null(Find(NoAd + "okClick"));
        VidioManager.Instance.PlayVideo_Interstitial(); // with no ad the interstitial passes without a word
        Assert.Null(Find(NoAd + "okClick"));
    }

    [Fact]
    public void Ads_AClosedRewardedAdAnswersByWhetherItWasWatchedToTheEnd()
    {
        Start();
        var answers = new System.Collections.Generic.List<bool>();
        // The listener is taken before PlayVideo so the test can close the ad by hand afterwards.
        var listener = AdiveryUnity.Adivery.Listeners[^1];
        VidioManager.Instance.PlayVideo(answers.Add);
        // Each closed ad answers by its IsRewarded flag, so a true close then a false close give
        // [true, false].
        answers.Clear(); // the first answer is "no ad"; an ad that did load answers when it closes
        listener.OnRewardedAdClosed(null, new AdiveryUnity.AdiveryReward { IsRewarded = true });
        listener.OnRewardedAdClosed(null, new AdiveryUnity.AdiveryReward { IsRewarded = false });
        Assert.Equal(new[] { true, false }, answers);
    }

    [Fact]
    public void J27_MenuActionsReachAnalytics()
    {
        Start();
        // Selecting the closed-road booster on the level page and then starting the level must log
        // a design event, a resource sink of 1 booster and a progression start for City_01,
        // Section_00, Level_00, in GameAnalytics' own text form.
        Click(Pin);
        Click("Menu/ui_Menu/boosterManager/closedRoad/button");
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton");
        var events = GameAnalyticsSDK.GameAnalytics.Events;
        Assert.Contains("design:Booster :BoosterClosedRoad: cityCity_01: SectionSection_00: levelLevel_00", events);
        Assert.Contains("resource:Sink:BoosterClosedRoad:1:Currency:Booster", events);
        Assert.Contains("progression:Start:City_01:Section_00:Level_00", events);
    }

    [Fact]
    public void J28_MenuMusicPlaysOnItsCategory_AMutedCategoryStaysMutedAfterARestart()
    {
        // A fresh prefs file makes the second Start read the settings the first one saved.
        string prefs = FreshPrefsFile("J28");
        Start(() => PlayerPrefs.FilePath = prefs);
        var players = Dalsaza.Client.Sound.SoundController.Instance.players;
        Assert.True(players[(int)LantaLin.SpecialData.Sound.Category.Music].IsPlayed);
        Click(Settings + "icon/clickable_Ui");
        // Muting music shows its off icon. After the restart music is still off and sfx still on.
        Click(Settings + "info/music/clickable_Ui");
        Assert.NotNull(Find(Settings + "info/music/offSound"));
        Start(() => PlayerPrefs.FilePath = prefs);
        Click(Settings + "icon/clickable_Ui");
        Assert.NotNull(Find(Settings + "info/music/offSound"));
        Assert.NotNull(Find(Settings + "info/sfx/onSound"));
        // a paused category plays on where it was; with all its sources busy one more sound is left out; unmute restores 0 dB
        var sound = Dalsaza.Client.Sound.SoundController.Instance;
        // Pausing the music category stops its player 1, and UnPause(1001) restarts it.
        sound.PauseAllCategory(LantaLin.SpecialData.Sound.Category.Music);
        Assert.False(sound.players[1].IsPlayed);
        sound.UnPause(1001);
        Assert.True(sound.players[1].IsPlayed);
        // Four plays of sound 1000 must log no error when its sources are all busy.
        for (int i = 0; i < 4; i++) sound.Play(1000);
        Assert.DoesNotContain("ERROR", Log.ToString());
        // Mute then unmute must bring the master volume back to 0 dB, within 0.01.
        sound.MuteMasterMixer();
        sound.UnMuteMasterMixer();
        Assert.True(sound.mainMixer.GetFloat("Master", out float master) && System.Math.Abs(master) < 0.01f);
    }

    [Fact]
    public void J29_ANewPlayerIsLedThroughTheFirstLevelStepByStep_WinsIt_AndTheNextStartGoesOnToTheMenuTutorial()
    {
        // The first level's tutorial, driven step by step. Ok waits a second before and after each
        // OK tap.
        const string Unit = "GamePlay/UnitManager/Unit_2/pointsManager/", Hud = "GamePlay/Ui/hud/showInformationManager/";
        string prefs = FreshPrefsFile("J29");
        // A fresh prefs file and tutorial index 0 make a new player. Eight seconds let the level
        // load and the first dialog show.
        Start(() => { PlayerPrefs.FilePath = prefs; PlayerPrefs.SetInt("indexTutorial", 0); }, seconds: 8); // a new player
        Assert.Equal("A car has stopped at your checkpoint. Let's check it.", Text(Guide + "txtBubble"));
        Assert.Equal(MainManager.MoodGame.Tutorial, MainManager.Instance.ReturnMoodGame());
        // A dialog with an OK button stops the game at timeScale 0. A step that waits for a tap
        // elsewhere runs at 1.
        Assert.Equal(0f, Time.timeScale); // the game waits for the player
        Ok();
        Assert.Equal("Tap the driver to see his ID card.", Text(Guide + "txtBubble"));
        Assert.Null(Find(Guide + "obj_Ok")); // the step waits for the tap on the driver, where the hand points
        Assert.Equal(1f, Time.timeScale); // a dialog with no OK leaves the game running
        Assert.True(HandOn(Unit + "driver"));
        Click(Unit + "driver");
        Run(3);
        Assert.Null(Find(Guide)); // the policeman brings the card; the hand and the black page are on Confirm
        Assert.True(HandOn(Hud + "showInformationPerson/B_Confirmation"));
        // The tutorial's black page must frame the Confirm button, which the test checks as its
        // goal transform.
        Assert.Same(Find(Hud + "showInformationPerson/B_Confirmation").transform, Get<ManagerBlackPage_Tutorial>().goalRectTransform_Test);
        Click(Hud + "showInformationPerson/B_Confirmation");
        Ok();
        Click(Unit + "plaque");
        Run(3);
        Click(Hud + "showInformationCar/B_Confirmation");
        Run(1);
        Assert.Equal("All is checked. Tap the gate soldier to open the gate.", Text(Guide + "txtBubble"));
        Click("GamePlay/SoliderManager/m_GuardSoldier/clickable");
        // Five OK taps finish the dialogs, and the guide is gone.
        for (int i = 0; i < 5; i++) Ok();
        Assert.Null(Find(Guide));
        // The tutorial index is still 0 until the level is won.
        Assert.Equal(0, PlayerPrefs.GetInt("indexTutorial")); // raised by the win
        // Unit 1 is checked plate first, then driver; each point opens its own page, and that
        // page's Confirm closes it.
        foreach (var point in new[] { "plaque", "driver" })
        {
            Click("GamePlay/UnitManager/Unit_1/pointsManager/" + point);
            Run(3);
            Click(Hud + (point == "plaque" ? "showInformationCar" : "showInformationPerson") + "/B_Confirmation");
            Run(1);
        }
        Click("GamePlay/SoliderManager/m_GuardSoldier/clickable");
        Run(8);
        // The win shows "1 - 1" and raises the tutorial index to 1.
        Assert.Equal("1 - 1", Text("GamePlay/Ui/endPanel/panelSucceeded/txtShowIndexLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("indexTutorial"));
        Click("GamePlay/Ui/endPanel/buttonBackMenu");
        Run(5);
        Click(Pin);
        // Back in the menu the hand points at the level page's start button.
        Assert.True(HandOn("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton")); // the hand outlived the level's scene
        // The restart on the same prefs file shows the level page's tutorial step, and starting
        // the level raises the index to 2.
        Start(() => PlayerPrefs.FilePath = prefs); // a second start goes on from there: the level page's tutorial
        Click(Pin);
        Assert.Equal("Tap your level's pin on the map, then Start to play it.", Text(Guide + "txtBubble"));
        Assert.True(HandOn("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton"));
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton");
        Assert.Equal(2, PlayerPrefs.GetInt("indexTutorial"));
    }

    [Fact]
    public void Tutorial_ALevelTutorialLeftByTheBackButton_TheNextStartGoesBackToTheStepThatLeadsToIt()
    {
        string prefs = FreshPrefsFile("TutorialBack");
        // Tutorial index 1 with level index 2, so the level page's step leads to Level_02 and its
        // trunk tutorial.
        Start(() => { PlayerPrefs.FilePath = prefs; PlayerPrefs.SetInt("indexTutorial", 1); PlayerPrefs.SetInt("IndexLevelInSectionSection_00", 2); });
        Click(Pin);
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton"); // the level page's step leads to Level_02
        Run(8);
        Assert.Equal("This car has a trunk. Let's have it searched.", Text(Guide + "txtBubble"));
        // Leaving the level through pause and back-to-menu closes the guide while the index still
        // reads 2.
        Click("GamePlay/Ui/hud/buttonPause");
        Click("GamePlay/Ui/pausePanel/buttonBackToMenu");
        Run(4);
        Assert.Null(Find(Guide));
        Assert.Equal(2, PlayerPrefs.GetInt("indexTutorial"));
        // The next start puts the index back to 1 and shows the level page's step again.
        Start(() => PlayerPrefs.FilePath = prefs);
        Assert.Equal(1, PlayerPrefs.GetInt("indexTutorial")); // Core.indexTutorialNeedBackBeforeTutorial holds 2
        Click(Pin);
        Assert.Equal("Tap your level's pin on the map, then Start to play it.", Text(Guide + "txtBubble"));
    }

    [Fact]
    public void Tutorial_ALevelTutorialShowsOnceAsItsLevelLoads_ItsGiftIsPaidOnce()
    {
        // Tutorial index 3 with section 1 open. The second pin starts Level_10, and its tutorial
        // pays 50 coins once.
        Start(() => { PlayerPrefs.SetInt("indexTutorial", 3); PlayerPrefs.SetInt("IndexSectionLevels", 1); });
        int coins = Count("Coin");
        Click("Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)[1]/clickable_Ui");
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton"); // Level_10, Tutorial_04's level
        Run(8);
        Assert.Equal(coins + 50, Count("Coin")); // Tutorial_04.coin
    }

    [Fact]
    public void Tutorial_TheBinStepPointsAtTheFirstBin_ItOpensSection02()
    {
        // Tutorial 8 with two keys points the hand at the first bin. Section 2's pin is hidden
        // until the bin opens.
        Start(() => { PlayerPrefs.SetInt("indexTutorial", 8); PlayerPrefs.SetInt("IndexSectionLevels", 2); PlayerPrefs.SetInt("currencyCount_Key", 2); });
        Assert.Equal("Keys from your levels open bins. Tap the bin.", Text(Guide + "txtBubble"));
        Assert.True(HandOn("Menu/BinManager/Bins_0/obj"));
        Assert.Null(Find("Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)[2]/clickable_Ui"));
        Click("Menu/BinManager/Bins_0/obj");
        Assert.NotNull(Find("Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)[2]/clickable_Ui"));
        // The OK after the bin opens moves the tutorial to 9.
        Ok();
        Assert.Equal(9, PlayerPrefs.GetInt("indexTutorial"));
    }

    [Fact]
    public void Tutorial_TheBoosterStepLeavesTheDialogsOkWorking_TheNextLevelTutorialGoesOn()
    {
        // Tutorial 21 in section 6, level 1. Both bin indexes at 2 keep that pin showing.
        Start(() => { PlayerPrefs.SetInt("indexTutorial", 21); PlayerPrefs.SetInt("IndexSectionLevels", 6); PlayerPrefs.SetInt("IndexLevelInSectionSection_06", 1);
            PlayerPrefs.SetInt("IndexBinActive", 2); PlayerPrefs.SetInt("MainIndexBinActive", 2); });
        Click("Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)[6]/clickable_Ui");
        // Turning on the coin booster before starting ends Tutorial_022. The level's first dialog
        // names the booster, and its OK must still lead to the plate step.
        Click("Menu/ui_Menu/boosterManager/giveMoreCoins/button");
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton"); // Tutorial_022 ends: Level_61's Tutorial_023
        Run(8);
        Assert.Equal("Your Give More Coins booster is on: every car you let through pays more.", Text(Guide + "txtBubble"));
        Ok();
        Assert.Equal("Check each car as before, the plate first.", Text(Guide + "txtBubble"));
    }

    [Fact]
    public void Tutorial_ACallbackGivenAClickableInTheTutorialRunsOncePerTap_AndNoMoreOnceTheTutorialTurnsItOff()
    {
        const string Gate = "GamePlay/SoliderManager/m_GuardSoldier/clickable";
        Start();
        Click(Pin);
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton");
        Run(5);
        var clickable = Find(Gate).GetComponent<Clickable>();
        int calls = 0;
        System.Action onTap = () => calls++;
        // Registering the same callback twice must still run it once per tap.
        clickable.SetClickInTutorial(true, onTap);
        clickable.SetClickInTutorial(true, onTap);
        Click(Gate);
        Assert.Equal(1, calls);
        // Turning the tutorial click off stops the callback even after the collider is turned back
        // on.
        clickable.SetClickInTutorial(false, onTap);
        clickable.SetEnableCollider(true); // a later step turns it on by itself (TutorialController.SetActiveClickableAfterClickOk)
        Click(Gate);
        Assert.Equal(1, calls);
    }

    /// <summary>
    /// Waits a simulated second for the dialog's OK to show, taps it, then waits a second for the
    /// next step.
    /// </summary>
    static void Ok()
    {
        Run(1);
        Click(Guide + "obj_Ok");
        Run(1);
    }

    /// <summary>The tutorial's hand is shown and its picture sits on that object.</summary>
    static bool HandOn(string path) => Find("Core/TutorialHandManager/HandController_Right") != null && Find(path + "/tr") != null;

    [Fact]
    public void J30_TheDriverPageShowsManXsCardFaceAndHisOwnFace_ThePlatePageShowsTheCarsPlateAgainstItsCard()
    {
        Start(() => PlayerPrefs.SetInt("IndexLevelInSectionSection_00", 1)); // Level_01
        Click(Pin);
        // Reseeding the random generator before Start fixes which vehicle and driver each unit
        // gets.
        Random.Reseed(2); // Unit_1 is a Plate unit (Car_Bad), Unit_2 a Full one (Car_OK, driver Man_X)
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton");
        Run(5);
        Click("GamePlay/UnitManager/Unit_2/pointsManager/plaque");
        Run(3);
        // Plate joins the plate code and the number with spaces removed, so the card and the car
        // compare in one format.
        Assert.Equal(Plate("codePlaque", "plaue"), Plate("txt_codePlaque_vehicle", "txt_Plaque_vehicle")); // an honest plate
        Click("GamePlay/Ui/hud/showInformationManager/showInformationCar/B_Confirmation");
        Click("GamePlay/UnitManager/Unit_2/pointsManager/driver");
        Run(3);
        // Face lists the sprite names of the face parts: face, eyes, mouth. The card shows Man_X's
        // correct parts, and the man himself shows other eyes and mouth.
        Assert.Equal(new[] { "face1", "eyes0", "shut0" }, Face("card")); // Man_X: the ID card has his correct face,
        Assert.Equal(new[] { "face1", "eyes1", "shut1" }, Face("informationPerson")); // the man himself other eyes
        Click(Person + "B_Trobled");
        Click("GamePlay/UnitManager/Unit_1/pointsManager/plaque");
        Run(3);
        // Unit 1's plate must differ from its card.
        Assert.NotEqual(Plate("codePlaque", "plaue"), Plate("txt_codePlaque_vehicle", "txt_Plaque_vehicle")); // a corrupted one
    }

    [Fact]
    public void J30_AnUnsetEyeIndexLeavesTheEyesOut_AnHonestPartKeepsItsOffset_TheCardKeepsItsModelBesideTheCars()
    {
        Start(() =>
        {
            PlayerPrefs.SetInt("IndexLevelInSectionSection_00", 1);
            var eyes = Resources.Load<Dataset_Person>("DataBases/Persons/Man_X").indexFaces.infoFace;
            // Both eye indexes are set to -1, so neither the card nor the man has an eye sprite.
            eyes[1].indexCorrect = eyes[1].indexCurrpted = -1; // his eyes: index unset on the card and on him
            // The honest face keeps its offset of (0, 5, 0) on both faces.
            eyes[0].changeOffset = true; eyes[0].offset = new Vector3(0, 5, 0); // his face, honest, moved on both
            var car = Resources.Load<Dataset_Vehicle>("DataBases/Cars/Car_OK");
            // A corrupted model of type 2 makes the card read model "1" and the car "2".
            car.IsCorrupedModel = true; car.corruptedModelType = 2;
        });
        Click(Pin);
        Random.Reseed(2); // as in J30: Unit_2 is Car_OK with Man_X
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton");
        Run(5);
        Click("GamePlay/UnitManager/Unit_2/pointsManager/plaque");
        Run(3);
        Assert.Equal(new[] { "1", "2" }, new[] { Text(Car + "model"), Text(Car + "txt_model_vehicle") });
        Click("GamePlay/Ui/hud/showInformationManager/showInformationCar/B_Confirmation");
        Click("GamePlay/UnitManager/Unit_2/pointsManager/driver");
        Run(3);
        Assert.Equal(new[] { "face1", null, null }, Face("card"));
        Assert.Equal(new[] { "face1", null, null }, Face("informationPerson"));
        Assert.Equal(new Vector3(0, 5, 0), MakeFace.Instance.corruptedFace.infos[0].pos);
    }

    /// <summary>
    /// Text with the spaces of the number removed, joined to the code.
    /// </summary>
    static string Plate(string code, string number) => Text(Car + code) + Text(Car + number).Replace(" ", "");

    /// <summary>
    /// A part with no sprite gives null, through the ?. operator.
    /// </summary>
    static string[] Face(string panel) => Find(Person + panel + "/assembleFace").GetComponent<AssembleFace>()
        .componentFace.itemFaces.ConvertAll(i => i.image.sprite?.name).ToArray();

    [Fact]
    public void J31_TheRatePromptShowsOnItsCountAndStopsForGoodOnceRated()
    {
        string prefs = FreshPrefsFile("J31");
        // The comment's countShow of 5 means a stored count of 3 keeps the prompt hidden on this
        // launch. The next launch shows it.
        Launch(prefs, () => PlayerPrefs.SetInt("nowRate", 3)); // countShow 5: the 4th launch keeps it hidden
        Assert.Null(Find("Core/Rate"));
        Launch(prefs);
        // Accepting stores Rate 1, and later launches stay hidden.
        Click("Core/Rate/accept_btn");
        Assert.Null(Find("Core/Rate"));
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Launch(prefs);
        Assert.Null(Find("Core/Rate"));
    }

    [Fact]
    public void Rate_ACancelledPromptComesBackOnTheNextLaunch()
    {
        string prefs = FreshPrefsFile("Rate");
        // A stored count of 4 shows the prompt. Cancelling closes it, and it shows again on the
        // next launch.
        Launch(prefs, () => PlayerPrefs.SetInt("nowRate", 4));
        Click("Core/Rate/cancle_btn");
        Assert.Null(Find("Core/Rate"));
        Launch(prefs);
        Assert.NotNull(Find("Core/Rate"));
    }

    /// <summary>A start of the game on kept prefs, with the rate prompt's once-a-launch Show.</summary>
    static void Launch(string prefs, System.Action seed = null)
    {
        // Points PlayerPrefs at the given file before the seed runs, so the seed writes into that
        // file.
        Start(() => { PlayerPrefs.FilePath = prefs; seed?.Invoke(); });
        var core = Find("Core").transform;
        // Calls Show on every child of Core named Rate.
        for (int i = 0; i < core.childCount; i++)
            if (core.GetChild(i).name == "Rate") core.GetChild(i).GetComponent<Dalsaza.Controller.Rate.Rate>().Show();
    }

    static string FreshPrefsFile(string test)
    {
        // Each test gets its own file in the temp folder. Deleting it first removes what an
        // earlier run left; File.Delete does not throw when the file is absent.
        string prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ServicesTests." + test + ".json");
        System.IO.File.Delete(prefs);
        return prefs;
    }

    [Fact]
    public void J32_AnUnpaidBazaarPurchaseReachesTheShopThroughTheBridgeAsAnError()
    {
        Start();
        Assert.Null(Find("Core/ErrorBuy"));
        Click("Menu/ui_Menu/showerEnergyAndCoinAndGem/showerGem_Menu/clickable_Ui_Plus"); // the gem shop
        // With no purchase data set the purchase fails. The ErrorBuy page opens and the gems stay
        // at 10.
        Click(BuyGems); // the Bazaar activity answers through AndroidBridge.PurhcaseFailed
        Assert.NotNull(Find("Core/ErrorBuy"));
        Assert.Equal(10, Count("Gem"));
    }

    [Fact]
    public void J33_HoldingABoosterShowsItsDescriptionAndDoesNotUseIt_ATapUsesIt()
    {
        Start();
        Click(Pin);
        const string booster = "Menu/ui_Menu/boosterManager/closedRoad/button";
        var finger = Find(booster).GetComponent<Clickable_Ui>();
        // Holding the booster past 0.5 s shows its description.
        Input.PressMouse(0);
        finger.OnClickDown();
        Run(0.6f); // DataBases/ShowerInfo timeClick 0.5 s
        Assert.Equal("Booster: ClosedRoad", Text(booster + "/objInfo"));
        Input.ReleaseMouse(0);
        // The release and tap after the hold close the description and leave the booster count at
        // 1. A plain click then uses it, 1 → 0.
        finger.OnClickUp();
        finger.OnClick();
        Run(Frame);
        Assert.Null(Find(booster + "/objInfo"));
        Assert.Equal(1, Count("BoosterClosedRoad"));
        Click(booster);
        Assert.Equal(0, Count("BoosterClosedRoad"));
    }

    [Fact]
    public void J34_TheMapKeepsWhereItWasScrolledToAcrossARestart()
    {
        string prefs = FreshPrefsFile("J34");
        Start(() => PlayerPrefs.FilePath = prefs);
        // The map is moved to x -7 as a drag would move it, then the level is started so the menu
        // is left.
        Find("Menu/environment/map").transform.localPosition = new Vector3(-7, 0, 0); // the player drags the map
        Click(Pin);
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton"); // leaving the menu keeps the position
        // The restart on the same prefs file must put the map back at x -7.
        Start(() => PlayerPrefs.FilePath = prefs);
        Assert.Equal(-7f, Find("Menu/environment/map").transform.localPosition.x);
    }

    [Fact]
    public void StationIcons_ShowFromTheirSectionOn()
    {
        Start();
        // On a fresh start no station path exists.
        Assert.Empty(Paths("istgah/")); // neither the icon nor its button before the second section
        // With section 1 open and 200 coins, two station upgrade buttons show. The upgrade manager
        // is absent until a page opens it.
        Start(() => { PlayerPrefs.SetInt("IndexSectionLevels", 1); PlayerPrefs.SetInt("currencyCount_Coin", 200); });
        Assert.Equal(2, Paths("istgah/objUpgrade").Length);
        Assert.Null(Find("Core/UpGradeManager"));
        Click(Pin); // the first city's level page and its upgrades, then both closed
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/upgradeButton");
        Click("Core/UpGradeManager/bttn_Exit");
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/exitButton");
        // The city_02 station opens the second city's upgrades, so buying the gate raises city[1]
        // to 1 and leaves city[0] at 0.
        Click("Menu/environment/city_02/istgah/objUpgrade");
        Click("Core/UpGradeManager/numberGate/button"); // the station's upgrades open
        Click("Core/UpGradeManager/panelInfoItem/coin/objValue");
        Assert.Equal(1, Dataset_LevelUp.Instance.city[1].indexGate); // the station's own city
        Assert.Equal(0, Dataset_LevelUp.Instance.city[0].indexGate);
        // The row's lower arrow takes city[1]'s gate from 1 back to 0.
        Click("Core/UpGradeManager/numberGate/script_indexUpGrade/bttn_Low"); // the row's lower arrow, on the station's city
        Assert.Equal(0, Dataset_LevelUp.Instance.city[1].indexGate);
    }
}

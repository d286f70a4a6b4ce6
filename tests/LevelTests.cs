// Gameplay jobs J8-J14 (jobs.md): a level started from the menu's pin as a player would, then played through
// the game's own classes as the scenes join them.
using UnityEngine;
using Xunit;
using static Harness;
using static LantaLin.SpecialData;

public class LevelTests
{
    /// <summary>
    /// Each prefix ends with a slash so a child name can be appended directly. For example, Info +
    /// "showInformationCar/" + "B_Confirmation" gives
    /// "GamePlay/Ui/hud/showInformationManager/showInformationCar/B_Confirmation".
    /// </summary>
    const string Ui = "GamePlay/Ui/", Info = Ui + "hud/showInformationManager/", Units = "GamePlay/UnitManager/";
    const string ChanceEnd = Ui + "panelChanceAgain/panelChanceAgainWhenEnd/", ChanceRun = Ui + "panelChanceAgain/chanceAgainWhenRunCondition/";
    const string End = Ui + "endPanel/", Lost = End + "panelRetry/", Pause = Ui + "pausePanel/";
    const string PowerUps = "GamePlay/PowerUpManager/", Clock = Info + "showInformationLevel/showWin/txt_Value";
    /// <summary>
    /// This reads the running wallet held by the CurrencyManager singleton rather than PlayerPrefs,
    /// which is why J11 checks both the wallet and the stored "currencyCount_Coin".
    /// </summary>
    static int Count(NameCurrency currency) => CurrencyManager.Instance.CountCurrency(currency);
    /// <summary>
    /// The tests treat a null from Find as the object not being on screen, so every visibility
    /// assertion rests on how SceneBuilder.Find resolves the path.
    /// </summary>
    static bool Shown(string path) => Find(path) != null;
    /// <summary>
    /// There is no null check, so a unit or point missing from the path throws a
    /// NullReferenceException here instead of failing an assertion.
    /// </summary>
    static Point Point(string unit, string point) => Find(Units + unit + "/pointsManager/" + point).GetComponent<Point>();

    /// <summary>The player taps the section's pin (its level is the one the section's progress has reached), then
    /// Start; the level has been playing for a few seconds when this returns.</summary>
    static void Play(int section, int level, System.Action prefs = null, params string[] menuTaps)
    {
        // This lambda runs as Harness.Start's seedPrefs, before Start fills in its tutorial
        // defaults. Those defaults are written only where a pref is still below zero, so anything
        // set here or in the caller's prefs wins over them.
        Start(() =>
        {
            // "IndexSectionLevels" selects which section's pin the menu shows. The two bin keys
            // below are set to the same section.
            PlayerPrefs.SetInt("IndexSectionLevels", section);
            PlayerPrefs.SetInt("IndexBinActive", section); // the bins before the section are open
            PlayerPrefs.SetInt("MainIndexBinActive", section);
            // The key is built by plain concatenation, so section 2 writes
            // "IndexLevelInSectionSection_02".
            PlayerPrefs.SetInt("IndexLevelInSectionSection_0" + section, level);
            // The caller's prefs run last, so they can overwrite any of the section keys written
            // above.
            prefs?.Invoke();
        });
        // The first pin's path has no index suffix and later ones get "[n]". Section 0 taps
        // "Pin(Clone)/clickable_Ui" and section 2 taps "Pin(Clone)[2]/clickable_Ui". Click asserts
        // that something was hit, so a missing pin fails here.
        Click("Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)" + (section > 0 ? "[" + section + "]" : "") + "/clickable_Ui");
        // These taps land on the level page after the pin opens it and before Start, so boosters
        // picked here are already spent when the level begins (see J13).
        foreach (var tap in menuTaps) Click(tap);
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton");
        // At Frame = 1/30 s, five seconds is 150 engine steps.
        Run(5);
    }

    /// <summary>Opens the point's page and answers it (B_Confirmation, B_Trobled, B_RedSituation).</summary>
    static void Answer(string unit, string point, string button)
    {
        // Run(3) gives the information page time to open before its button is tapped.
        Click(Units + unit + "/pointsManager/" + point);
        Run(3);
        // Only the plaque opens the car page; every other point name opens the person page.
        Click(Info + (point == "plaque" ? "showInformationCar/" : "showInformationPerson/") + button);
        Run(1);
    }

    /// <summary>
    /// Confirms both of the unit's points and then taps the guard soldier. The final Run(6) lets
    /// the unit pass the gate so its coins are counted.
    /// </summary>
    static void AcceptAndOpenGate(string unit)
    {
        Answer(unit, "plaque", "B_Confirmation");
        Answer(unit, "driver", "B_Confirmation");
        Run(1);
        Click("GamePlay/SoliderManager/m_GuardSoldier/clickable");
        Run(6);
    }

    [Fact]
    public void J8_AWrongReportRunsTheCondition_AgainContinues_TimeEndsWithTheGoalUnmet_ExtraTimeContinues_ExitLoses()
    {
        Play(0, 1); // Level_01: win by time 60 s, goal 10 coins, condition DoNotWrong
        // The button is chosen from the plate's real state: Confirmation when it is corrupted,
        // Trobled when it is honest. That makes the answer always wrong, whatever the seed, so the
        // DoNotWrong condition always fires.
        Answer("Unit_2", "plaque", Point("Unit_2", "plaque").ReturnIsCorrupted() ? "B_Confirmation" : "B_Trobled");
        Assert.Equal("A wrong report", Text(ChanceRun + "txt_showConditionRuned"));
        Assert.Equal(0f, Time.timeScale);
        Click("GamePlay/Again_PowerUp/clickable_Ui");
        Assert.Equal(0, Count(NameCurrency.PowerUpAgain));
        Assert.False(Shown(ChanceRun));
        Assert.Equal(GameManager.MoodGame.Playing, GameManager.ReturnMoodGame());
        // Play's Run(5) plus Answer's Run(3) and Run(1) consume 9 s of the 60 s clock, so it reads
        // 00:51. The time spent on the frozen condition panel adds nothing.
        Assert.Equal("00:51", Text(Clock));
        // After 47 s, 4 s remain, so the end panel must not be up yet; the next 6 s pass zero.
        Run(47);
        Assert.False(Shown(ChanceEnd));
        Run(6);
        Assert.Equal("Time is up", Text(ChanceEnd + "txt_CauseEndGame"));
        Assert.False(Shown(ChanceEnd + "powerUps/obj_extraUnit"));
        // This adds 30 s. Run(27) stays inside that window, and the following Run(6) crosses it.
        Click(ChanceEnd + "powerUps/obj_extraTime/clickable_Ui"); // +30 s
        Assert.Equal(0, Count(NameCurrency.PowerUpExtraTime));
        Assert.False(Shown(ChanceEnd));
        Run(27);
        Assert.False(Shown(ChanceEnd));
        Run(6);
        Click(ChanceEnd + "b_Exit");
        Run(1);
        // The level's goal is 10 coins and was not met, so exiting the end panel loses the level
        // with this cause.
        Assert.Equal("Not enough coins", Text(Lost + "txt_CauseGameOver"));
        Assert.Equal(GameManager.MoodGame.End, GameManager.ReturnMoodGame());
    }

    [Fact]
    public void J9_PauseStopsTheLevel_ContinueResumes_RestartReloadsIt_BackGoesToTheMenu()
    {
        // Setting the tutorial to 20 overrides Start's default of 29, because the default is only
        // written when the pref is below zero.
        Play(0, 1, () => PlayerPrefs.SetInt("indexTutorial", 20)); // the first 20 tutorials passed: the pause panel offers restart
        string clock = Text(Clock);
        Click(Ui + "hud/buttonPause");
        Assert.False(Shown(Ui + "hud"));
        Assert.Equal(0f, Time.timeScale);
        // With the time scale at 0, these 5 s must leave the clock untouched, which the next
        // comparison checks.
        Run(5);
        Click(Pause + "buttonContinue");
        Assert.False(Shown(Pause));
        Assert.Equal(clock, Text(Clock));
        Run(2);
        Assert.NotEqual(clock, Text(Clock));
        Click(Ui + "hud/buttonPause");
        Click(Pause + "objRestart");
        Run(5);
        Assert.Equal(1f, Time.timeScale);
        // A restarted 60 s level that has run for 5 s shows somewhere from 00:50 to 00:59, so only
        // the first four characters are compared.
        Assert.Equal("00:5", Text(Clock).Substring(0, 4));
        Click(Ui + "hud/buttonPause");
        Click(Pause + "buttonBackToMenu");
        Run(3);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("GamePlay"));
    }

    [Fact]
    public void J10_ALossShowsItsCauseAndTheUpgrades_RetryReplays_BackGoesToTheMenu_TheVideoWithNoAdAddsNothing()
    {
        Play(2, 2); // Level_22 (Level_03): goal 3 happy units, condition EndPatienceUnit after 20 s
        // The patience of 20 s runs out, and the EndPatienceUnit condition opens the run-condition
        // panel.
        Run(20);
        Click(ChanceRun + "b_Exit");
        Run(1);
        Assert.Equal("Not enough happy units", Text(Lost + "txt_CauseGameOver"));
        Assert.Equal(" / 3", Text(Lost + "txt_MainGoal"));
        Assert.Equal("3 - 3", Text(Lost + "txt_NumberLevel"));
        // Assert.Same checks for the same sprite instance as the level page's first condition
        // icon, not an equal-looking copy.
        Assert.Same(InfoLevel.Instance.conditionData.sprites[0], Find(Lost + "img_Condition").GetComponent<UnityEngine.UI.Image>().sprite); // the level page's condition icon
        Click(Lost + "upgrade");
        Assert.True(Shown("Core/UpGradeManager/numberGate/button"));
        Click("Core/UpGradeManager/bttn_Exit");
        Click(End + "buttonRetry");
        Run(5);
        Assert.Equal("0 / 3", Text(Info + "showInformationLevel/showGoal/txt_value"));
        Run(20);
        Click(ChanceRun + "b_Exit");
        Click(End + "buttonBackMenu");
        Run(3);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("GamePlay"));
        // Losing and going back to the menu must not rewrite the tutorial index that Start seeded
        // as 29.
        Assert.Equal(29, PlayerPrefs.GetInt("indexTutorial")); // a player past the chain stays past it

        // Play calls Start again, which resets the engine, prefs and seed, so this half starts
        // from the same state as the first.
        Play(2, 2);
        Run(3); // Unit_2 has a trunk to search: Unit_1, an honest car, arrives
        AcceptAndOpenGate("Unit_1");
        Run(9);
        Click(ChanceRun + "b_Exit");
        int coins = Count(NameCurrency.Coin);
        // The wallet starts at 50 (see J11), so any coins above that came from Unit_1 passing the
        // gate.
        Assert.True(coins > 50); // with Unit_1's coins, which a watched video would give again
        // With no ad available, the video button returns to the menu, and the coin count must stay
        // exactly as it was.
        Click(End + "buttonVedio");
        Run(3);
        Assert.Equal(coins, Count(NameCurrency.Coin));
        Assert.True(Shown("Menu"));
        Assert.Equal(29, PlayerPrefs.GetInt("indexTutorial"));
    }

    [Fact]
    public void J11_CoinsEarnedInALevelReachTheWalletAtTheEndAndAreKept()
    {
        Play(0, 0);
        AcceptAndOpenGate("Unit_2");
        int earned = Get<LevelInfo>().ReturnValueCoinGetInLevel();
        Assert.True(earned > 0);
        // During the level the wallet stays at its starting 50. The earned coins are held by
        // LevelInfo until the level ends.
        Assert.Equal(50, Count(NameCurrency.Coin));
        Run(60); // Unit_1 runs out of patience and leaves: the level is lost, without its reward
        Click(ChanceEnd + "b_Exit");
        // Exiting pays the earned coins into both the wallet and the stored pref, even though the
        // level was lost.
        Assert.Equal(50 + earned, Count(NameCurrency.Coin));
        Assert.Equal(50 + earned, PlayerPrefs.GetInt("currencyCount_Coin"));
    }

    [Fact]
    public void J12_EachPowerUpSpendsOneAndActs_OneMoreIsBoughtInTheLevel()
    {
        Play(0, 1); // Level_01: Unit_2 has a corrupted plate, Unit_1 an honest driver
        // The units are captured once here, so the later patience checks look at these same
        // objects.
        var units = Object.FindObjectsOfType<Unit>();
        Click(Units + "Unit_2/pointsManager/plaque");
        Run(3);
        // The car-card power-up answers the plate on the player's behalf; the objTrue mark shows
        // it reported Unit_2 correctly.
        Click("GamePlay/Ui/hud/showInformationManager/showInformationCar/carCardMatching_PowerUp/button");
        Assert.True(Shown("GamePlay/MarksManager/objTrue")); // reported as troubled, rightly
        Click(Units + "Unit_1/pointsManager/driver");
        Run(3);
        Click("GamePlay/Ui/hud/showInformationManager/showInformationPerson/identificationCardMatching_PowerUp/button");
        Assert.True(Shown("GamePlay/MarksManager/objConfirmation"));
        Assert.False(Shown(ChanceRun));
        Run(20);
        Click(PowerUps + "musician/clickable_Ui");
        // The musician refills every unit's remaining patience to exactly 1.
        Assert.All(units, u => Assert.Equal(1f, u.ReturnResidualPatience()));
        Run(30);
        Click(PowerUps + "seller/clickable");
        // The seller only has to bring at least one unit back to full patience, so Contains is
        // used, not All.
        Assert.Contains(units, u => u.ReturnResidualPatience() == 1f);
        Assert.True(Shown(Units + "Unit_1/pointsManager/plaque"));
        Click(PowerUps + "obvirexRobat_PowerUp/clickable_Ui");
        // The drone is sent by tapping a unit after the power-up has been armed.
        Click(Units + "Unit_1/clickable");
        Run(4); // the drone has scanned the unit it was sent to: no point is left to check
        Assert.False(Shown(Units + "Unit_1/pointsManager/plaque"));
        Click("GamePlay/Again_PowerUp/clickable_Ui");
        // After one use of each power-up, every listed count is zero. That is what lets the next
        // tap open the buy panel.
        foreach (var c in new[] { NameCurrency.PowerUpCarCardMatching, NameCurrency.PowerUpIdentityCardMaching, NameCurrency.PowerUpMusician,
            NameCurrency.PowerUpSeller, NameCurrency.PowerUpObvirexRobot, NameCurrency.PowerUpAgain })
            Assert.Equal(0, Count(c));
        Click("GamePlay/Again_PowerUp/clickable_Ui"); // none left: the buy panel
        Assert.Equal("1", Text(PowerUps + "panelBuyPowerUpInLevel/txt_ValuePowerUpAdd"));
        Click(PowerUps + "panelBuyPowerUpInLevel/clickable_Ui_PayCurrency");
        // The in-level purchase is paid in gems and adds exactly one PowerUpAgain.
        Assert.Equal(9, Count(NameCurrency.Gem));
        Assert.Equal(1, Count(NameCurrency.PowerUpAgain));
        Assert.False(Shown(PowerUps + "panelBuyPowerUpInLevel"));

        Play(1, 0); // Level_10: the computer's hint first, no car yet; the wanted car comes second
        Click(Info + "showInformtionComputer/clickable_Ui");
        // Events was cleared by Start, so any seller event here could only come from this tap.
        // Asserting none shows the power-up was not used.
        Click(PowerUps + "seller/clickable"); // no driver waits: nothing is used, nothing counted
        Assert.DoesNotContain(GameAnalyticsSDK.GameAnalytics.Events, e => e.Contains("PowerUp :PowerUpSeller"));
        Run(5);
        Assert.True(Point("Unit_1", "driver").ReturnRedSituation());
        Click(Units + "Unit_1/pointsManager/driver");
        Run(3);
        Click(Info + "showInformationPerson/identificationCardMatching_PowerUp/button");
        Assert.True(Shown("GamePlay/MarksManager/objRedSituation")); // the wanted driver is marked red, not troubled
    }

    [Fact]
    public void J13_ABoosterBoughtInTheMenuWorksInTheLevel_OneUsedInTheLevelToo()
    {
        Play(0, 0, null, "Menu/ui_Menu/boosterManager/giveMoreCoins/button"); // +50% coins
        Assert.Equal(0, Count(NameCurrency.BoosterGiveMoreCoin));
        Assert.False(Get<GuardSoldier>().awake);
        Click("GamePlay/BoosterManager/keepingGateSoldierAwake/button");
        Assert.Equal(0, Count(NameCurrency.BoosterKeepingGateSoldierAwake));
        Assert.True(Get<GuardSoldier>().awake);
        // The unit's coin value is read before it is answered. Integer division gives the +50%
        // booster's total: for example, 15 coins show as 15 + 7 = 22.
        int coins = Find(Units + "Unit_2").GetComponent<Unit>().GetValueCoin();
        Answer("Unit_2", "plaque", "B_Confirmation");
        Answer("Unit_2", "driver", "B_Confirmation");
        // No soldier tap follows, so the gate can only open because the booster has kept the
        // soldier awake.
        Run(8); // the awake soldier opens the gate without a tap
        Assert.Equal((coins + coins / 2).ToString(), Text(Info + "showInformationLevel/txt_showCoin"));
    }

    /// <summary>A finger on the screen over a world point, through the input the engine reads.</summary>
    static void Tap(Vector3 world)
    {
        // The world point is turned into a screen position through the main camera. The mouse is
        // held for one step and released on the next, so the engine sees a press and a release in
        // separate frames.
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        Input.PressMouse(0);
        Engine.Step(Frame);
        Input.ReleaseMouse(0);
        Engine.Step(Frame);
    }

    [Fact]
    public void J14_AWorldTapReachesTheTopClickableUnderIt_NoneThroughTheUi_TheDroneZoomsOnTheUnits()
    {
        Play(0, 0);
        var camera = Camera.main;
        float size = camera.orthographicSize;
        Tap(Point("Unit_2", "plaque").transform.position);
        Run(3);
        Assert.True(Shown(Info + "showInformationCar"));
        Click(Info + "showInformationCar/B_Confirmation");
        var driver = Point("Unit_1", "driver").transform.position; // over the gate soldier and the others at the middle
        // With the pointer flagged as over UI, a world tap must reach no clickable, so the person
        // page stays closed.
        UnityEngine.EventSystems.EventSystem.PointerOverUI = true;
        Tap(driver);
        Run(3);
        Assert.False(Shown(Info + "showInformationPerson"));
        UnityEngine.EventSystems.EventSystem.PointerOverUI = false;
        Tap(driver);
        Run(3);
        Assert.True(Shown(Info + "showInformationPerson"));
        Assert.False(Get<GuardSoldier>().awake);
        Click(PowerUps + "obvirexRobat_PowerUp/clickable_Ui");
        Run(1);
        // Arming the drone zooms the orthographic camera in by 1.5 units, compared to three
        // decimal places.
        Assert.Equal(size - 1.5f, camera.orthographicSize, 3);
        Assert.Equal(1f, camera.transform.position.y, 3); // between the two waiting units
        Tap(Find(Units + "Unit_2").transform.position);
        Run(1);
        // Tapping a unit sends the drone and returns the camera to its starting size.
        Assert.Equal(size, camera.orthographicSize, 3);
    }

    [Fact]
    public void SecondChance_UnitsRunOutWithTheGoalUnmet_ExtraUnitBringsTwoMore_WithNoneLeftThePanelStays()
    {
        Play(0, 0); // Level_00: win when 2 units have gone, goal 2 units passed
        // 70 s outlasts both units' patience, so neither is left to pass and the end panel opens
        // with the goal unmet.
        Run(70); // both run out of patience and leave
        Assert.False(Shown(Units + "Unit_2"));
        Assert.Equal("No units are left", Text(ChanceEnd + "txt_CauseEndGame"));
        Assert.False(Shown(ChanceEnd + "powerUps/obj_extraTime"));
        // Only the tail of the price text is checked. The second offer's text ends with 40 instead
        // of 20.
        Assert.EndsWith("20", Text(ChanceEnd + "txt_valueCoin"));
        Click(ChanceEnd + "powerUps/obj_extraUnit/clickable_Ui");
        Assert.Equal(0, Count(NameCurrency.PowerUpExtraUnit));
        Assert.Equal("2", Text(Clock));
        Run(5);
        Assert.True(Shown(Units + "Unit_2"));
        Run(70);
        Assert.EndsWith("40", Text(ChanceEnd + "txt_valueCoin")); // each offer costs more
        Click(ChanceEnd + "powerUps/obj_extraUnit/clickable_Ui");
        // With no extra units left, the tap opens the buy panel, and the end panel remains open
        // beneath it.
        Assert.True(Shown(PowerUps + "panelBuyPowerUpInLevel"));
        Assert.True(Shown(ChanceEnd));
    }

    [Fact]
    public void ConditionTutorial_TheFirstOutOfPatienceLevelExplainsItsCondition_OkSetsItsFlagAndTheLevelGoesOn()
    {
        const string Guide = "Core/PersonInTutorialManager/personInTutorial_RightSide/";
        // Setting the flag to 0 keeps Start from writing its default of 1, so this level shows the
        // condition tutorial.
        Play(2, 2, () => PlayerPrefs.SetInt("index_tutorial_condotion_endPatience", 0));
        Assert.Equal("In this level no driver may run out of patience: check each car before it waits too long.", Text(Guide + "txtBubble"));
        Assert.Equal(0f, Time.timeScale);
        Click(Guide + "obj_Ok");
        Run(1);
        // After Ok, the bubble's text object is gone, so Find returns null.
        Assert.Null(Find(Guide + "txtBubble"));
        Assert.Equal(1, PlayerPrefs.GetInt("index_tutorial_condotion_endPatience"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Conditions_AUnitOutOfPatienceOrAngryStopsTheLevel_ACoinContinuesWithFullPatience()
    {
        Play(2, 2); // Level_22 (Level_03): condition EndPatienceUnit, patience 20 s
        Run(20);
        Assert.Equal("A unit ran out of patience", Text(ChanceRun + "txt_showConditionRuned"));
        // While the run-condition panel is up, the game is in Pause mood; the coin button returns
        // it to Playing.
        Assert.Equal(GameManager.MoodGame.Pause, GameManager.ReturnMoodGame());
        Click(ChanceRun + "buttonCoin");
        Assert.Equal(GameManager.MoodGame.Playing, GameManager.ReturnMoodGame());
        // The threshold is 0.99 rather than 1, leaving room for patience drained in the frames
        // after the refill.
        Assert.All(Object.FindObjectsOfType<Unit>(), u => Assert.True(u.ReturnResidualPatience() > 0.99f));
        // A new Play resets the engine, so this level starts without the previous level's state.
        Play(1, 1); // Level_11: condition AngryUnit, angry at half of 30 s
        Run(14);
        Assert.Equal("A unit got angry", Text(ChanceRun + "txt_showConditionRuned"));
        Click(ChanceRun + "b_Exit");
        Assert.Equal("Not enough units passed", Text(Lost + "txt_CauseGameOver"));
    }

    [Fact]
    public void BuyPanel_ExitClosesIt_WithoutGemsItSaysSoAndBuysNothing()
    {
        // Both counts are zeroed, so the Again button opens the buy panel and paying has no gems
        // to draw on.
        Play(0, 0, () => { PlayerPrefs.SetInt("currencyCount_PowerUpAgain", 0); PlayerPrefs.SetInt("currencyCount_Gem", 0); });
        Click("GamePlay/Again_PowerUp/clickable_Ui");
        Click(PowerUps + "panelBuyPowerUpInLevel/clickable_Ui_exit");
        Assert.False(Shown(PowerUps + "panelBuyPowerUpInLevel"));
        Click("GamePlay/Again_PowerUp/clickable_Ui");
        Click(PowerUps + "panelBuyPowerUpInLevel/clickable_Ui_PayCurrency");
        // The missing-gems message is shown, and neither count changes.
        Assert.True(Shown(PowerUps + "MassageDoNotHaveGem"));
        Assert.Equal(0, Count(NameCurrency.PowerUpAgain));
        Assert.Equal(0, Count(NameCurrency.Gem));
    }

    [Fact]
    public void Boosters_TakenOnceInTheMenu_NoneLeftInTheLevelDoesNothing_NoneLeftInTheMenuOpensTheShop()
    {
        const string Menu = "Menu/ui_Menu/boosterManager/";
        Play(0, 0, () =>
        {
            PlayerPrefs.SetInt("currencyCount_BoosterGiveMoreCoin", 2);
            PlayerPrefs.SetInt("currencyCount_BoosterKeepingGateSoldierAwake", 0);
        }, Menu + "giveMoreCoins/button", Menu + "giveMoreCoins/button");
        Assert.Equal(1, Count(NameCurrency.BoosterGiveMoreCoin));
        Click("GamePlay/BoosterManager/keepingGateSoldierAwake/button");
        // With no soldier boosters in stock, the in-level tap leaves the soldier asleep.
        Assert.False(Get<GuardSoldier>().awake);

        // Start is called without a scene argument, so it loads "Core" and the unindexed pin
        // belongs to section 0.
        Start(() => PlayerPrefs.SetInt("currencyCount_BoosterClosedRoad", 0));
        Click("Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)/clickable_Ui");
        Click(Menu + "closedRoad/button");
        // With no ClosedRoad boosters, tapping it in the menu opens the shop.
        Assert.True(Shown("Core/ShowerShopManager"));
    }
}

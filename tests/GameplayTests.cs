// Start and gameplay jobs (J0-J7 in jobs.md), each through the game's own classes as the scenes join them:
// a level is chosen on the menu map and started, units are inspected and judged by tapping as a player would.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Harness;

public class GameplayTests
{
    const string Units = "GamePlay/UnitManager/", Info = "GamePlay/Ui/hud/showInformationManager/", Level = Info + "showInformationLevel/";
    const string Guard = "GamePlay/SoliderManager/m_GuardSoldier/", Marks = "GamePlay/MarksManager/", Places = "GamePlay/PlaceManager/places_";

    /// <summary>Starts a level from the menu map: the section's pin (its bin open), then Start. The seed is set just
    /// before Start, so the level's random units repeat.</summary>
    static void Play(int section, int level, int seed = 1, System.Action prefs = null)
    {
        Start(() =>
        {
            PlayerPrefs.SetInt("IndexSectionLevels", section);
            PlayerPrefs.SetInt("IndexLevelInSectionSection_0" + section, level);
            PlayerPrefs.SetInt("IndexBinActive", section);
            PlayerPrefs.SetInt("MainIndexBinActive", section);
            prefs?.Invoke();
        });
        Click("Menu/LevelManager/objectPoolSectionLevels/parentOn/Pin(Clone)" + (section > 0 ? "[" + section + "]" : "") + "/clickable_Ui");
        Random.Reseed(seed);
        Click("Menu/ShowInfoSectionLevel/infoLevel_UI_Menu/startButton");
    }

    static string Page(string point) => Info + (point == "plaque" ? "showInformationCar/" : "showInformationPerson/");

    /// <summary>Runs the loop until the condition holds (at most the given seconds) and fails if it never does.</summary>
    static void Until(System.Func<bool> done, float seconds = 10)
    {
        for (float t = 0; t < seconds && !done(); t += 0.25f) Run(0.25f);
        Assert.True(done(), "waited " + seconds + " s in vain");
    }

    /// <summary>Taps a police point of the unit (plaque, driver, backSeat) and waits for the policeman to bring its page.</summary>
    static void Open(string unit, string point)
    {
        Click(Units + unit + "/pointsManager/" + point);
        Until(() => Find(Page(point) + "B_Confirmation") != null, 5);
    }

    /// <summary>Opens a police point and presses a button on its page (B_Confirmation, B_Trobled, or objRedSituation,
    /// the red-situation button that shows in levels with a wanted car).</summary>
    static void Decide(string unit, string point, string button)
    {
        Open(unit, point);
        Click(Page(point) + button);
    }

    /// <summary>Judges a car rightly, point by point as the police cards show it: a corrupted point is reported, the
    /// report ends the inspection; honest points are confirmed.</summary>
    static void Judge(string unit)
    {
        foreach (var point in new[] { "plaque", "driver", "backSeat" })
        {
            if (Find(Units + unit + "/pointsManager/" + point) == null) continue;
            bool corrupted = PointOf(unit, point).ReturnIsCorrupted();
            Decide(unit, point, corrupted ? "B_Trobled" : "B_Confirmation");
            if (corrupted) return;
        }
    }

    /// <summary>Level_10 (City_02): the wanted car's hint shows on the computer first, a tap closes it; then the first
    /// car (the escaping one: EscapeOnDetect, a wrong plate) and a second arrive.</summary>
    static void PlaySpecialLevel(int seed = 1)
    {
        Play(1, 0, seed);
        Run(1);
        Click(Info + "showInformtionComputer/clickable_Ui"); // any tap closes the page
        Until(() => Waiting().Length == 2);
    }

    static string Escaping() => Waiting().Single(u => Find(Units + u).GetComponent<Unit>().ReturnEscape());

    static Point PointOf(string unit, string point) => Find(Units + unit + "/pointsManager/" + point).GetComponent<Point>();

    static int Count(string currency) => PlayerPrefs.GetInt("currencyCount_" + currency);

    /// <summary>The names of the units on the road (the pool holds Unit_0..Unit_2).</summary>
    static string[] ActiveUnits() => Enumerable.Range(0, 3).Select(k => "Unit_" + k).Where(u => Find(Units + u) != null).ToArray();

    /// <summary>The units waiting at their places: arrived, their patience running.</summary>
    static string[] Waiting() => ActiveUnits().Where(u => Find(Units + u + "/patience/obj") != null).ToArray();

    [Fact]
    public void J0_CoreStartsFirstPreparesItsSystemsAndLoadsTheMenu_ASceneStartedAloneLoadsCoreFirst()
    {
        var loads = new System.Collections.Generic.List<string>();
        Start(() => SceneManager.sceneLoaded += (s, m) => loads.Add(s.name), "Menu"); // the engine's reset drops the handler
        Assert.Equal(new[] { "Menu", "Core", "Menu" }, loads);
        Assert.Equal(SceneEnum.Menu, Scenes.CurrentScene);
        Assert.False(Core.Instance.BlackPageRefrence.IsBlack);
        Assert.Null(Find("Core/ErrorBuy")); // Core's systems are prepared: the purchase error hidden, the day's tasks drawn
        Assert.NotEmpty(DailyTaskManager.Instance.ReturnItemsDailyTask()[0].ReturnInfo().description);
    }

    [Fact]
    public void J1_ALevelIsPlayedToItsEnd_TheEndPanelShowsOnceAndCoreCountsEnergyAndProgress()
    {
        Play(0, 0); // Level_00: two honest cars must pass
        Assert.Equal(4, Count("Energy"));
        Until(() => Waiting().Length == 2);
        foreach (var unit in Waiting())
        {
            Decide(unit, "plaque", "B_Confirmation");
            Decide(unit, "driver", "B_Confirmation");
        }
        Click(Guard + "clickable");
        Run(1);
        Click("GamePlay/Ui/hud/exitButtonAfterReciveGoad/clickable_Ui"); // the goal is met: the player leaves before the cars are gone
        Run(10); // the win then comes too
        Assert.NotNull(Find("GamePlay/Ui/endPanel/panelSucceeded"));
        Assert.Null(Find(Level));
        Assert.Single(GameAnalyticsSDK.GameAnalytics.Events, e => e.StartsWith("progression:Complete:City_01:Section_00:Level_00"));
        Assert.Equal(5, Count("Energy")); // one spent to start, one back for the win
        Assert.Equal(1, PlayerPrefs.GetInt("finishedCity_01Level_00"));
        Assert.Equal(1, PlayerPrefs.GetInt("IndexLevelInSectionSection_00"));
        int earned = int.Parse(Text("GamePlay/Ui/endPanel/panelSucceeded/rewards/coin/obj/value"));
        Assert.True(earned > 0);
        Assert.Equal(50 + earned + 20, Count("Coin")); // the coins the cars paid and the level's reward of 20 coins and a key
        Assert.Equal(1, Count("Key"));
    }

    [Fact]
    public void J2_UnitsArriveAtTheirPlacesWaitGetAngryAndLeaveWhenPatienceEnds()
    {
        Play(0, 0); // Level_00: patience 60 s, angry once 30% of it has passed, no condition
        Until(() => Waiting().Length == 2);
        var cars = ActiveUnits().Select(u => Find(Units + u).GetComponent<Unit>()).ToArray();
        Assert.Equal(2, cars.Length);
        Assert.NotEqual(cars[0].ReturnIndexPlace(), cars[1].ReturnIndexPlace());
        foreach (var car in cars)
        {
            Assert.Equal(Find(Places + car.ReturnIndexPlace()).transform.position, car.transform.position);
            Assert.NotNull(Find(SceneBuilder.PathOf(car.gameObject) + "/patience/obj"));
            Assert.NotNull(Find(SceneBuilder.PathOf(car.gameObject) + "/pointsManager/plaque"));
            Assert.False(car.RetunIsAngry());
        }
        Run(20);
        Assert.All(cars, car => Assert.True(car.RetunIsAngry() && car.gameObject.activeSelf));
        Run(45);
        Assert.Empty(ActiveUnits());
        Assert.All(cars, car => Assert.Equal(-12, car.transform.position.x)); // back where they came from, not through the gate
        Assert.Equal("0", Text(Level + "showWin/txt_Value")); // both count as lost
        Assert.Equal("0 / 2", Text(Level + "showGoal/txt_value"));
    }

    [Fact]
    public void J3_EachKindOfPointIsInspected_CardsByThePoliceman_TrunkInquiryAndDogBySoldiersWithProgressBars()
    {
        PlaySpecialLevel(seed: 7); // Level_10: the second car is a full one (Full.json)
        string full = Waiting().Single(u => Find(Units + u + "/pointsManager/trunk") != null), points = Units + full + "/pointsManager/";
        Open(full, "plaque");
        Assert.NotEmpty(Text(Page("plaque") + "informationCard/plaue")); // the car card's plate beside the car's own
        Assert.NotEmpty(Text(Page("plaque") + "informationCard/txt_Plaque_vehicle"));
        Click(points + "driver"); // the policeman is busy: one card at a time
        Run(2);
        Assert.Null(Find(Page("driver")));
        Click(Page("plaque") + "B_Confirmation");
        Assert.Null(Find(Page("plaque")));
        Assert.Null(Find(points + "plaque")); // inspected
        Open(full, "driver");
        Assert.NotNull(Find(Page("driver") + "card/objCertificateCard")); // the driver shows his licence
        Assert.NotEmpty(Text(Page("driver") + "card/objCertificateCard/firstNameCertificate"));
        Click(Page("driver") + "B_Confirmation");
        Open(full, "backSeat");
        Assert.NotNull(Find(Page("backSeat") + "card/objMelliCard")); // the passenger her ID card
        Assert.NotEmpty(Text(Page("backSeat") + "card/objMelliCard/firstNameMelliCard"));
        Click(Page("backSeat") + "B_Confirmation");
        foreach (var point in new[] { "inquire", "dog", "trunk" })
        {
            Click(points + point);
            Until(() => Bars() == 1, 5); // the soldier at the car with his progress bar
            Until(() => Bars() == 0);
            Assert.Null(Find(points + point));
        }
        Assert.NotNull(Find(Marks + "objTrue")); // the trunk hid something: the car is rightly reported
        Assert.NotNull(Find("GamePlay/SoliderManager/m_Dog/TrSpine2/Spine(Clone)")); // the dog's keeper, in the city's skin
    }

    static int Bars() => Object.FindObjectsOfType<Hud_Loading>().Count(h => h.name == "HudLoading(Clone)"); // the pooled bars

    [Fact]
    public void BusySoldier_ShowsTheArrowHandUntilHeIsFree()
    {
        Play(1, 1, seed: 2, prefs: () => PlayerPrefs.SetInt("indexGateCity_02", 1)); // Level_11 with a third lane: two full cars
        Until(() => Waiting().Count(u => Find(Units + u + "/pointsManager/trunk") != null) == 2, 15);
        var full = Waiting().Where(u => Find(Units + u + "/pointsManager/trunk") != null).ToArray();
        var trunk = Find("GamePlay/SoliderManager/solider_checkTrunk").transform;
        Click(Units + full[0] + "/pointsManager/trunk");
        Assert.Null(Find(Marks + "ArrowHand(Clone)"));
        Click(Units + full[1] + "/pointsManager/trunk"); // while he walks
        Assert.NotNull(Find(Marks + "ArrowHand(Clone)"));
        Until(() => Bars() == 1, 5); // the trunk soldier at work
        Click(Units + full[1] + "/pointsManager/trunk"); // his one arrow moves to where he is now
        Assert.Null(Find(Marks + "ArrowHand(Clone)[1]"));
        Assert.Equal(trunk.position, Find(Marks + "ArrowHand(Clone)").transform.position);
        Click(Units + full[1] + "/pointsManager/inquire");
        Until(() => Bars() == 2, 5);
        Click(Units + full[0] + "/pointsManager/inquire"); // the inquiry soldier is busy too: his own arrow
        var inquire = Find("GamePlay/SoliderManager/solider_inquire").transform;
        Until(() => Bars() == 1);
        Assert.Null(Find(Marks + "ArrowHand(Clone)[1]")); // the trunk soldier's went with his task
        Assert.Equal(inquire.position, Find(Marks + "ArrowHand(Clone)").transform.position);
        Until(() => Bars() == 0);
        Assert.Null(Find(Marks + "ArrowHand(Clone)"));
        Click(Units + full[1] + "/pointsManager/trunk"); // now the trunk soldier comes
        Until(() => Bars() == 1, 5);

        Play(1, 1, seed: 2, prefs: () => PlayerPrefs.SetInt("indexGateCity_02", 1));
        Until(() => Waiting().Count(u => Find(Units + u + "/pointsManager/dog") != null) == 2, 15);
        full = Waiting().Where(u => Find(Units + u + "/pointsManager/dog") != null).ToArray();
        Click(Units + full[0] + "/pointsManager/dog");
        Until(() => Bars() == 1, 5);
        var dog = SoliderManager.Instance.ReturnDog().transform; var waiting = PointOf(full[1], "dog").transform.position;
        SoliderManager.Instance.AddListUnitCheckByDog(PointOf(full[1], "dog")); // a second dog point waits its turn
        Decide(full[0], "plaque", "B_Trobled"); // the report calls off the dog's task there: he goes to the waiting point
        Until(() => Bars() == 1, 5);
        Assert.Equal(waiting, dog.position); // he searches there, not from where he stood first
    }

    [Fact]
    public void J4_ReportsAreJudgedRightAndWrong_ReviewOpinionAndTheMarks_OnlyTheRightlyJudgedPaysAndCounts()
    {
        Play(0, 2); // Level_02: honest cars and cars with a wrong plate; goal: 3 consenting units; angry after 6 s
        Until(() => Waiting().Length == 2);
        int right = 0, wrong = 0;
        SoliderManager.Instance.a_correctDiagnosis += t => right++;
        SoliderManager.Instance.a_MistakePoliceMan += (c, u, p) => wrong++;
        var units = Waiting();
        string honest = units.Single(u => !PointOf(u, "plaque").ReturnIsCorrupted()), other = units.Single(u => u != honest);
        Open(other, "driver");
        Assert.Null(Find(Page("driver") + "objRedSituation")); // no wanted car in this level: no red situation
        Click(Page("driver") + "B_Confirmation"); // an honest driver accepted
        Assert.Equal((1, 0), (right, wrong));
        Assert.Null(Find(Marks + "objTrue")); // the car is judged once its last point is
        Decide(other, "plaque", "B_Trobled"); // a wrong plate reported
        Assert.Equal((2, 0), (right, wrong));
        Assert.NotNull(Find(Marks + "objTrue"));
        Decide(honest, "plaque", "B_Trobled"); // an honest plate reported
        Assert.Equal((2, 1), (right, wrong));
        Assert.NotNull(Find(Marks + "objFalse"));
        Assert.Null(Find(Units + honest + "/pointsManager/driver")); // a misjudged car is not inspected further
        int value = Find(Units + other).GetComponent<Unit>().GetValueCoin();
        Click(Guard + "clickable"); // both cross
        Run(5);
        Assert.Equal(value.ToString(), Text(Level + "txt_showCoin")); // the misjudged car pays nothing
        Assert.Equal("2 / 3", Text(Level + "showGoal/txt_value")); // a happy unit counts two, the misjudged one nothing
    }

    [Fact]
    public void J5_TheGateSoldierSleeps_ATapWakesHim_TheGateOpensAndAcceptedCarsCrossAndPay_ThenHeSleepsAgain()
    {
        Play(0, 1); // Level_01: three cars in the pool, two lanes, the soldier stays awake 20 s
        Until(() => Waiting().Length == 2);
        Assert.Same(Find(Guard + "trSpine/Spine(Clone)").GetComponent<SpineController>().ReturnMeshRenderer(),
            Find(Guard + "layerSetting").GetComponent<LayerSetting>().meshRenderer); // his layer order sorts the skin he shows
        Run(4);
        var units = ActiveUnits();
        Assert.Equal(2, units.Length); // the third car waits: no place is free
        Assert.False(Get<GuardSoldier>().awake);
        string name = units.First(u => Find(Units + u + "/pointsManager/trunk") == null);
        var car = Find(Units + name).GetComponent<Unit>();
        int place = car.ReturnIndexPlace();
        Judge(name);
        Run(3);
        Assert.Equal(Find(Places + place).transform.position, car.transform.position); // waiting at the closed gate
        Assert.NotNull(Find(Places + place + "/gate"));
        Assert.Equal("0", Text(Level + "txt_showCoin"));
        Click(Guard + "clickable");
        Assert.Null(Find(Guard + "iconSleep"));
        Assert.Null(Find(Places + place + "/gate"));
        Run(3);
        Assert.True(car.transform.position.x > Find(Places + place).transform.position.x);
        Assert.Equal(car.GetValueCoin().ToString(), Text(Level + "txt_showCoin"));
        Run(5);
        Assert.Contains(ActiveUnits(), u => u != name && Find(Units + u).GetComponent<Unit>().ReturnIndexPlace() == place); // the freed place takes the next car
        Run(15);
        Assert.NotNull(Find(Guard + "iconSleep"));
        Assert.NotNull(Find(Places + place + "/gate"));
    }

    [Fact]
    public void J6_AReportedCarEscapes_TappingThePoliceCarCatchesItAndItPays()
    {
        PlaySpecialLevel();
        string name = Escaping();
        var car = Find(Units + name).GetComponent<Unit>();
        Decide(name, "plaque", "B_Trobled");
        Assert.NotNull(Find("GamePlay/PoliceManager/policeCar/exclamationMark"));
        Run(1);
        Assert.True(car.transform.position.x > Find(Places + car.ReturnIndexPlace()).transform.position.x); // off through the gate
        Assert.Equal("1 / 1", Text(Level + "showGoal/txt_value")); // a troubled car recorded
        Click("GamePlay/PoliceManager/policeCar/clickable");
        Run(1);
        Assert.Equal(car.GetValueCoin().ToString(), Text(Level + "txt_showCoin"));
        Assert.Null(Find("GamePlay/PoliceManager/policeCar/exclamationMark"));
    }

    [Fact]
    public void J7_TheComputerShowsTheWantedCar_ARedSituationOnItBringsTheSpecialGuardsAndTicksTheComputer()
    {
        Play(1, 0, seed: 2); // Level_10: a wanted car (Wanted.json) among the others, the second to come
        Run(1);
        const string Wanted = "Wanted: a man with a woman in the back seat.", Hint = Info + "showInformtionComputer/";
        Assert.Equal(Wanted, Text(Hint + "txtShowDescription"));
        Assert.Equal(0f, Time.timeScale); // the game waits for the player
        Click(Hint + "clickable_Ui"); // any tap closes the page
        Assert.Null(Find(Hint));
        Assert.Equal((1f, GameManager.MoodGame.Playing), (Time.timeScale, GameManager.ReturnMoodGame()));
        Click("GamePlay/PoliceManager/computer/clickable"); // the computer in the station shows it again
        Assert.Equal(Wanted, Text(Hint + "txtShowDescription"));
        Click(Hint + "clickable_Ui");
        Until(() => Waiting().Length == 2);
        string wanted = Waiting().Single(u => PointOf(u, "driver").ReturnRedSituation());
        int right = 0, ended = 0;
        SoliderManager.Instance.a_correctDiagnosisRedSituation += (u, t) => right++;
        Get<SpecialGuardManager>().a_endTaskSpecialGuard += () => ended++;
        Decide(wanted, "driver", "objRedSituation");
        Assert.Equal(1, right);
        Assert.NotNull(Find(Info + "showInformtionIconComputer/objTick"));
        Run(2);
        Assert.NotNull(Find(Units + wanted + "/guards")); // they ride with the car
        Click(Guard + "clickable");
        Run(5);
        Assert.Null(Find(Units + wanted));
        Assert.Equal(1, ended); // released when the car has gone
    }

    [Fact]
    public void Misdiagnosis_AcceptingAWrongPlateIsFoundOutAtTheLastPoint_ARedSituationOnACarThatIsNotWantedIsWrong()
    {
        Play(0, 2);
        Until(() => Waiting().Length == 2);
        string plate = Waiting().Single(u => PointOf(u, "plaque").ReturnIsCorrupted());
        Decide(plate, "plaque", "B_Confirmation");
        Assert.Null(Find(Marks + "objFalse"));
        Decide(plate, "driver", "B_Confirmation");
        Assert.NotNull(Find(Marks + "objFalse"));
        Click(Guard + "clickable");
        Run(5);
        Assert.Null(Find(Units + plate));
        Assert.Equal("0", Text(Level + "txt_showCoin"));
        Assert.Equal("0 / 3", Text(Level + "showGoal/txt_value"));

        PlaySpecialLevel();
        string name = Escaping();
        var car = Find(Units + name).GetComponent<Unit>();
        int wrong = 0;
        SoliderManager.Instance.a_MistakePoliceMan += (c, u, p) => wrong++;
        Decide(name, "plaque", "objRedSituation"); // a wrong plate, but not the wanted car
        Assert.Equal(1, wrong);
        Assert.NotNull(Find(Marks + "objFalse"));
        Run(2);
        Assert.Empty(Paths("/guards"));
        Assert.Null(Find("GamePlay/PoliceManager/policeCar/exclamationMark"));
        Assert.Equal(Find(Places + car.ReturnIndexPlace()).transform.position, car.transform.position); // no escape: it waits at the gate
    }

    [Fact]
    public void Escape_NotChasedInTimeTheCarIsLost_WithTheClosedRoadBoosterThePoliceCarCatchesItAlone()
    {
        PlaySpecialLevel();
        Decide(Escaping(), "plaque", "B_Trobled");
        Run(6);
        Click("GamePlay/PoliceManager/policeCar/clickable"); // too late
        Run(1);
        Assert.Equal("0", Text(Level + "txt_showCoin"));
        Assert.Null(Find("GamePlay/PoliceManager/policeCar/exclamationMark"));

        PlaySpecialLevel();
        string name = Escaping();
        int value = Find(Units + name).GetComponent<Unit>().GetValueCoin();
        Click("GamePlay/BoosterManager/closedRoad/button");
        Decide(name, "plaque", "B_Trobled");
        Run(1);
        Assert.Equal(value.ToString(), Text(Level + "txt_showCoin"));
    }

    [Fact]
    public void Consent_AnAngryCarThatPassesCountsOne()
    {
        Play(0, 2); // patience 20 s: angry after 6 s; the first car's trunk is searched by a soldier
        Until(() => Waiting().Length == 2);
        string honest = ActiveUnits().Single(u => !PointOf(u, "plaque").ReturnIsCorrupted());
        if (Find(Units + honest + "/pointsManager/trunk") != null) Click(Units + honest + "/pointsManager/trunk");
        Run(7);
        Assert.True(Find(Units + honest).GetComponent<Unit>().RetunIsAngry());
        Judge(honest);
        Click(Guard + "clickable");
        Run(4);
        Assert.Null(Find(Units + honest));
        Assert.Equal("1 / 3", Text(Level + "showGoal/txt_value"));
    }
}

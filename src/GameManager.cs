/*
 * Drives one gameplay session. On Start it reads the chosen level, section, city and boosters from
 * Core, then passes each lifecycle phase to the environment, places, units, camera, UI, events,
 * police, level info, power-ups and marks, and requests the city scene. When the city arrives,
 * OnCityLoad prepares it, and StartGame then starts units and police. Level info calls back into
 * EndGame and into the pause and continue methods, and EndGame awards currencies and shows the end
 * panel once. Shared state is a static mood value plus tutorial flags and counts kept in
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using static LantaLin.SpecialData;
using Dalsaza.Client.Sound;

public class GameManager : SceneController
{
    [Header("Class ")]
    public CountPowerUps[] indexPowerUps;
    public CountBoosters[] indexBoosters;

    private static GameManager _refrence;
    /// <summary>
    /// Awake sets the reference, so the getter searches the scene only when nothing is stored yet,
    /// for example when something reads it before Awake has run.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<GameManager>();
            }
            return _refrence;
        }
    }

    /// <summary>
    /// Each of these wrappers reads the other system's singleton on every access instead of caching
    /// it in a field.
    /// </summary>
    private Dataset_LevelUp dataset_LevelUp
    {
        get
        {
            return Dataset_LevelUp.Instance;
        }
    }
    private EventManager eventManager
    {
        get
        {
            return EventManager.Instance;
        }
    }
    private CameraController cameraController
    {
        get
        {
            return CameraController.instance;
        }
    }
    private PlaceManager placeManager
    {
        get
        {
            return PlaceManager.Instance;
        }
    }
    private UnitManager unitManager
    {
        get
        {
            return UnitManager.Instance;
        }
    }
    private Ui ui
    {
        get
        {
            return Ui.Instance;
        }
    }
    private PoliceManager policeManager
    {
        get
        {
            return PoliceManager.Instance;
        }
    }
    private CoinManager coinManager
    {
        get
        {
            return CoinManager.instance;
        }
    }
    private GameInfo gameInfo
    {
        get
        {
            return GameInfo.Instance;
        }
    }
    private LevelInfo levelInfo
    {
        get
        {
            return LevelInfo.Instance;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs so it survives restarts. A value of 0 means the end-patience tutorial
    /// has not been completed, and the tutorial's callback raises it to 1.
    /// </summary>
    private int index_tutorial_condotion_endPatience
    {
        get
        {
            return PlayerPrefs.GetInt("index_tutorial_condotion_endPatience", 0);
        }
        set
        {
            PlayerPrefs.SetInt("index_tutorial_condotion_endPatience", value);
        }
    }
    /// <summary>
    /// Same scheme as the patience flag, but for the misdiagnosis tutorial.
    /// </summary>
    private int index_tutorial_condotion_misDiagnosis
    {
        get
        {
            return PlayerPrefs.GetInt("index_tutorial_condotion_misDiagnosis", 0);
        }
        set
        {
            PlayerPrefs.SetInt("index_tutorial_condotion_misDiagnosis", value);
        }
    }


    /// <summary>
    /// Because it is static, the mood is shared through ReturnMoodGame and SetMoodGame without an
    /// instance, and it keeps its value across scene reloads.
    /// </summary>
    [SerializeField] private static MoodGame moodGame;
    /// <summary>
    /// The same delay is handed to both the UI and level info during the start phase.
    /// </summary>
    [SerializeField] private float timeActiveEndGame;

    private Dataset_LevelUp.City dataset_LevelUp_city;
    private DataCity nowDataCity;
    private MetaLevels.SectionLevels nowSectionLevel;
    private MetaLevels.SectionLevels.Level nowLevel;
    private Dataset_Level.Goal nowGoalLevel;
    private Dataset_Level.Win nowWinLevel;

    /// <summary>
    /// Level index read from Core and passed to the end panel.
    /// </summary>
    private int numberLevel;

    [SerializeField] private Dataset_Level DefaultLevel;

    [SerializeField] private PowerUpManager powerUpManager;
    [SerializeField] private MarksManager marksManager;

    public EnvironmentGamePlay environment;
    int timeGame;
    int numberPass;
    float timerGame;
    public Road road;
    public City city;

    [Header("objects")]
    public List<RefrenceObject> refrenceObjects_ObvirexRobot;
    /// <summary>
    /// SetLevelData fills this from Core and hands it to the UI. AddRange appends, so a second
    /// SetLevelData call on the same object would add the boosters again.
    /// </summary>
    [Header("dataFromMenu")]
    List<Booster> boostersActivedInMenu = new List<Booster>();

    [Header("Tutorial")]
    public ManagerTutorialController toturialConditionEndPatience;
    public ManagerTutorialController toturialConditionMisdiagnosis;

    [Header("Music")]
    public LantaLin.SpecialData.Sound.Music MusicGamePlay;

    /// <summary>
    /// Reported as the level's earned coins at the end. LoadingBeforeLoadGame resets it to 0 and
    /// AddCoinCore adds to it.
    /// </summary>
    private int EarnedCoinsInLevel;

    private void Awake()
    {
        // Claiming the reference in Awake lets other scripts use Instance in their Start without a
        // scene search.
        _refrence = this;
    }

    /// <summary>
    /// Switches the music to the gameplay track and subscribes to level, UI and unit events.
    /// OnDisable removes exactly the same handlers, so re-enabling never doubles them.
    /// </summary>
    private void OnEnable()
    {
        if (SoundController.Instance != null)
        {
            SoundController.Instance.PauseAllCategory(LantaLin.SpecialData.Sound.Category.Music);
            SoundController.Instance.Play((int)MusicGamePlay);
        }

        if (Core_MassageDonotExistAds.Instance != null)
        {
            Core_MassageDonotExistAds.Instance.Deactive();
        }

        levelInfo.a_GetAllGoal += GetAllGoals;
        ui.a_OnClickVideo += OnClickVedio_EndPanel;
        ui.a_ClosedPageShowInformationComputer += ClosedPageShowInformationComputer;
        unitManager.a_ActiveDefultUnit += ActiveDefultUnitInUnitManager;
        unitManager.a_ActiveSpecialUnit += ActiveSpecialUnit;
        unitManager.a_escapeUnit += EscapeUnit;
        unitManager.a_activeUnit += ActiveUnit;
    }
    private void OnDisable()
    {
        levelInfo.a_GetAllGoal -= GetAllGoals;
        ui.a_OnClickVideo -= OnClickVedio_EndPanel;
        ui.a_ClosedPageShowInformationComputer -= ClosedPageShowInformationComputer;
        unitManager.a_ActiveDefultUnit -= ActiveDefultUnitInUnitManager;
        unitManager.a_ActiveSpecialUnit -= ActiveSpecialUnit;
        unitManager.a_escapeUnit -= EscapeUnit;
        unitManager.a_activeUnit -= ActiveUnit;
    }

    /// <summary>
    /// SetLevelData runs only when a MainManager exists. Otherwise no level is loaded here.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        if (MainManager.Instance == null) 
            return;
        SetLevelData();
    }
    void Update()
    {
    }

    /// <summary>
    /// Editor menu action that wipes every PlayerPrefs key, including both tutorial flags and the
    /// stored power-up and booster counts.
    /// </summary>
    [ContextMenu("clearAllData")]
    public void ClearData()
    {
        PlayerPrefs.DeleteAll();
    }
    public void LoadingBeforeLoadGame()
    {
        EarnedCoinsInLevel = 0;
        // Normal speed is restored only when Core has no freeze active, so loading does not cancel
        // a running freeze.
        if (!Core.Instance.IsActiveFrizeTime())
        {
            Time.timeScale = 1;
        }
        environment.LoadingBeforeLoadGame();
        placeManager.LoadingBeforeLoadGame();
        unitManager.LoadingBeforeLoadGame();
        cameraController.LoadingBeforeLoadGame();
        ui.LoadingBeforeLoadGame();
        eventManager.LoadingBeforeLoadGame();
        policeManager.LoadingBeforeLoadGame();
        levelInfo.LoadingBeforeLoadGame();
        powerUpManager.LoadingBeforeStartGame();
        marksManager.LoadingBeforeLoadGame();
    }
    public void LoadingBeforeLoadCity(DataCity _dataCity)
    {
        environment.LoadingBeforeLoadCity(_dataCity);
        placeManager.LoadingBeforeLoadCity(_dataCity);
        unitManager.LoadingBeforeLoadCity();
        cameraController.LoadingBeforeLoadCity();
        ui.LoadingBeforeLoadCity();
        eventManager.LoadingBeforeLoadCity();
        policeManager.LoadingBeforeLoadCity(_dataCity);
        marksManager.LoadingBeforeLoadCity();
    }
    public void LoadingBeforeStartGame_Main()
    {
        policeManager.LoadingBeforeStartGame_Main();
        placeManager.LoadingBeforeStartGame_Main(dataset_LevelUp_city);
    }
    public void LoadingBeforeStartGame()
    {
        environment.LoadingBeforeStartGame();
        placeManager.LoadingBeforeStartGame();
        unitManager.LoadingBeforeStartGame();
        cameraController.LoadingBeforeStartGame();
        ui.LoadingBeforeStartGame(timeActiveEndGame);
        eventManager.LoadingBeforeStartGame();
        policeManager.LoadingBeforeStartGame();
        levelInfo.LoadingBeforeStartGame(EndGame, DonotPauseAndCountinue, PauseGame, timeActiveEndGame);
        marksManager.LoadingBeforeStartGame();
        coinManager.LoadingBeforeStartGame();

        // These are subscribed here and removed in LoadingBeforeEndGame. Running this phase twice
        // without an end would report each power-up or booster use to AddDailyTask twice.
        powerUpManager.a_UsePowerUp += AddDailyTask;
        ui.a_useBooster += AddDailyTask;

        Application.targetFrameRate = 60;
    }
    public void LoadingBeforeEndGame()
    {
        powerUpManager.a_UsePowerUp -= AddDailyTask;
        ui.a_useBooster -= AddDailyTask;
        environment.LoadingBeforeEndGame();
        eventManager.LoadingBeforeEndGame();
        policeManager.LoadingBeforeEndGame();
        ui.LoadingBeforeEndGame();
        levelInfo.LoadingBeforeEndGame();
        powerUpManager.LoadingBeforeEndGame();
        city.LoadingBeforeEndGame();
        marksManager.LoadingBeforeEndGame();
        coinManager.LoadingBeforeEndGame();
    }
    /// <summary>
    /// Called once the city scene requested in LoadingBeforeLoadLevel is ready. The city runs its
    /// phases in the same order as the managers, then its environment replaces the inspector one
    /// before the black page is hidden.
    /// </summary>
    public void OnCityLoad(City _city)
    {
        city = _city;
        city.LoadingBeforeLoadGame();
        city.LoadingBeforeLoadCity(nowDataCity);
        city.LoadingBeforeStartGame(nowDataCity);
        city.LoadingBeforeLoadLevel(nowLevel);
        environment = city.environment;
        HideBlackPage();
    }
    public void StartGame()
    {
        LoadingBeforeStartGame_Main();
        unitManager.StartGame();
        policeManager.StartGame();
        // Levels with special entries open the computer page with the first description and leave
        // the mood unchanged. Closing that page later runs the tutorial checks through
        // ClosedPageShowInformationComputer.
        if (nowLevel.level.Special.Count > 0)
        {
            policeManager.OnClickUpComputer(nowLevel.level.Special[0].Description);
        }
        else
        {
            moodGame = MoodGame.Playing;
        }
    }
    public void ZeroTimeScale()
    {
        Core.Instance.FrizeTime();
    }
    public void DoNotZeroTimeScale()
    {
        Core.Instance.UnFrizeTime();
    }
    public void EndGame()
    {
        // Time is unfrozen first so the end sequence does not stay at a frozen time scale after a
        // pause.
        Core.Instance.UnFrizeTime();
        // The mood is set to End before teardown, so any further call, whether from level info,
        // EndWin or the exit button, returns at once. This makes rewards and the end panel happen
        // once per session.
        if (ReturnMoodGame() != MoodGame.End)
        {
            SoundController.Instance.StopAllCategory(LantaLin.SpecialData.Sound.Category.Dialogs);
            SoundController.Instance.StopAllCategory(LantaLin.SpecialData.Sound.Category.Sfx);
            moodGame = MoodGame.End;
            LoadingBeforeEndGame();
            Core.Instance.DeActiveAllVitualReward();

            // Currencies are granted only when all goals were received. The same flag also decides
            // the end panel and Core's recorded result.
            AddCurrencyLevel
                (
                nowSectionLevel,
                levelInfo.ReciveAllGoal()
                );

            ui.EndGame
                (
                nowSectionLevel,
                nowLevel.level,
                levelInfo.ReciveAllGoal(),
                levelInfo.ReturnNowValueGoal(),
                EarnedCoinsInLevel,
                numberLevel
                );
            Core.Instance.EndGamePlay(levelInfo.ReciveAllGoal(), EarnedCoinsInLevel);
            ui.SetActiveExitButtonWhenArriveGoal(false, null);
        }
    }
    /// <summary>
    /// Order matters here. Level data must be read from Core before the start phase, and
    /// LoadingBeforeLoadLevel requests the city scene, whose arrival calls OnCityLoad with
    /// nowDataCity and nowLevel already set.
    /// </summary>
    public void SetLevelData()
    {
        LoadingBeforeLoadGame();
        nowLevel = Core.Instance.ReturnLevel();
        nowSectionLevel = Core.Instance.ReturnSectionLevel();
        nowGoalLevel = nowLevel.level.goal;
        nowWinLevel = nowLevel.level.win;
        nowDataCity = Core.Instance.ReturnDataCity();
        numberLevel = Core.Instance.ReturnIndexLevel();
        boostersActivedInMenu.AddRange(Core.Instance.ReturnListBoosters());

        // The city entry is chosen by casting the section's city type to an array index, so the
        // dataset's city array must follow the enum order. For example, the third enum value reads
        // city[2].
        dataset_LevelUp_city = dataset_LevelUp.city[(int)Core.Instance.ReturnSectionLevel().cityType];
        powerUpManager.SetInfoLevel(nowDataCity, nowSectionLevel, nowLevel);
        unitManager.SetInfoLevel(nowDataCity, nowSectionLevel, nowLevel);
        LoadingBeforeStartGame();
        LoadingBeforeLoadCity(nowDataCity);
        LoadingBeforeLoadLevel(nowSectionLevel, nowLevel);
        ui.ActiveBoosters(boostersActivedInMenu);
        ui.StartGame();
        // For special levels, the tutorial checks wait until the computer page is closed.
        if (nowLevel.level.Special.Count <= 0)
        {
            CheckActiveTutorialMisDiagnosisCondition();
            CheckActiveTutorialPatienceCondition();
        }
    }
    public void LoadingBeforeLoadLevel(MetaLevels.SectionLevels _sectionLevel, MetaLevels.SectionLevels.Level _levelData)
    {
        // EndWin is registered as the win callback, so meeting the level's win condition ends the
        // game.
        levelInfo.SetInformations(_levelData.level, EndWin);
        unitManager.LoadingBeforeLoadLevel(_levelData.level);
        policeManager.SetInformationByLevel(_levelData.level);
        ui.LoadingAfterLoadLevel(Core.Instance.indexLevel, _sectionLevel.IndexLevel);
        ui.LoadingAfterSelectedLevel(_sectionLevel, Core.Instance.ReturnDataActiveBoosters());
        powerUpManager.LoadingAfterSelectedLevel(_levelData, Core.Instance.ReturnDataActivePowerUps());
        environment.LoadingBeforeLoadLevel(_levelData);
        // Starts loading the city scene named after the city type. OnCityLoad continues setup once
        // that scene is ready.
        Scenes.LoadCity(_sectionLevel.cityType.ToString());
        CheckCountPowerUpsAndBooster(_levelData);
    }
    /// <summary>
    /// The win type is ignored, so every kind of win goes through the same EndGame path.
    /// </summary>
    public void EndWin(Dataset_Level.WinType _winType)
    {
        EndGame();
    }
    /// <summary>
    /// Refills the unit pool with the whole configured pool. AtLeast levels always refill. UnitPass
    /// levels refill only while the win still reports units left, so 3 remaining refills and 0 does
    /// not. Other win types leave the pool as it is.
    /// </summary>
    public void EmptyDataUnitPool()
    {
        if (nowLevel.level.win.WinType == Dataset_Level.WinType.AtLeast)
        {
            unitManager.SetListDataUnits
                (
                nowLevel.level.UnitPool,
                nowLevel.level.UnitPool.Count
                );
        }
        else if (nowLevel.level.win.WinType == Dataset_Level.WinType.UnitPass)
        {
            if (levelInfo.ReturnWin().ReturnNumberUnits() > 0)
            {
                unitManager.SetListDataUnits
                    (
                    nowLevel.level.UnitPool,
                    nowLevel.level.UnitPool.Count
                    );
            }
        }
    }
    /// <summary>
    /// These handlers pass unit-manager events on to Core unchanged.
    /// </summary>
    public void ActiveDefultUnitInUnitManager(Unit _unit)
    {
        Core.Instance.IsActiveDefultUnitPool(_unit);
    }
    public void ActiveSpecialUnit(Unit _unit)
    {
        Core.Instance.ActiveSpecialUnit(_unit);
    }
    public void EscapeUnit()
    {
        Core.Instance.EscapeUnit();
    }
    public void ActiveUnit()
    {
        Core.Instance.ActiveUnitPool();
    }
    /// <summary>
    /// Both methods are handed to level info as callbacks, and each pairs its mood change with
    /// freezing or unfreezing Core's time.
    /// </summary>
    public void PauseGame()
    {
        moodGame = MoodGame.Pause;
        Core.Instance.FrizeTime();
    }
    public void DonotPauseAndCountinue()
    {
        moodGame = MoodGame.Playing;
        Core.Instance.UnFrizeTime();
    }
    /// <summary>
    /// When not all goals were received, the tutorial index is lowered before reloading. Restart
    /// always passes false, while BackToMenu forwards its argument. A level where every goal was
    /// received leaves the index untouched.
    /// </summary>
    public void Restart()
    {
        if (!levelInfo.ReciveAllGoal())
        {
            Core.Instance.LowIndexTutorial_GameOverAndBackMenu(false);
        }
        Scenes.Load(SceneEnum.GamePlay);
    }
    public void BackToMenu(bool _LowIndexTutorial)
    {
        if (!levelInfo.ReciveAllGoal())
        {
            Core.Instance.LowIndexTutorial_GameOverAndBackMenu(_LowIndexTutorial);
        }
        Scenes.Load(SceneEnum.Menu);
    }
    /// <summary>
    /// Adds one to a stored count for every matching type in the level's lists, so duplicates count
    /// more than once. For example, power-ups [A, A, B] raise A by 2 and B by 1. The counts live in
    /// PlayerPrefs and grow each time a level loads.
    /// </summary>
    public void CheckCountPowerUpsAndBooster(MetaLevels.SectionLevels.Level _levelData)
    {
        for (int i = indexPowerUps.Length - 1; i >= 0; i--)
        {
            for (int j = _levelData.typePowerUp.Length - 1; j >= 0; j--)
            {
                if (indexPowerUps[i].typePowerUp == _levelData.typePowerUp[j])
                {
                    indexPowerUps[i].countPowerUp += 1;
                }
            }
        }
        for (int i = indexBoosters.Length - 1; i >= 0; i--)
        {
            for (int j = _levelData.typeBoosters.Length - 1; j >= 0; j--)
            {
                if (indexBoosters[i].typeBooster == _levelData.typeBoosters[j])
                {
                    indexBoosters[i].countBooster += 1;
                }
            }
        }
    }
    public void CheckRunTutorialPowerUps()
    {

    }
    public void CheckRunTutorialBoosters()
    {

    }
    /// <summary>
    /// Freezes time and zooms the camera on the given point while the player picks a unit.
    /// SelectUnit_ObvirexRobot undoes each step, so the two must be called as a pair.
    /// </summary>
    public void ActiveObvirexRobot(Vector3 _averagePosUnits)
    {
        ZeroTimeScale();
        cameraController.Zoom_SelectUnit_RobotObvirex(_averagePosUnits);
        ui.OnClickObvirexRobot();
        placeManager.OnClickObvirexRobot();
        DeActiveRefrenceObjects_obvirexRobot();
        Core.Instance.DeActiveAllVitualReward();
    }
    public void SelectUnit_ObvirexRobot()
    {
        ui.SelectedUnit_ObvirexRobot();
        cameraController.UnZoom_SelectedUnit_RobotObvirex();
        placeManager.SelectedUnit_ObvirexRobot();
        DoNotZeroTimeScale();
        ActiveRefrenceObjects_ObvirexRobot();
    }
    /// <summary>
    /// Core receives every amount, and the level total adds them up. For example, calls with 5
    /// then 8 leave 13 for the end panel, as both 5 and 8 are passed to Core.
    /// </summary>
    public void AddCoinCore(int _value)
    {
        EarnedCoinsInLevel += _value;
        Core.Instance.AddMainCoin(_value);
    }
    public void EndSearchSoldier()
    {
        Core.Instance.EndSearchSoldier();
    }
    public void AddDailyTask(DataDailyTasks.TypedailyTask _type, int _count)
    {
        Core.Instance.AddDailyTask(_type, _count);
    }
    public void AddAchivment(AchivmentsData.TypeAchivment _typeAchivment, int _count)
    {
        Core.Instance.AddAchivment(_typeAchivment, _count);
    }
    public void SetActiveStoreGem(bool _bool)
    {
    }
    /// <summary>
    /// Diagnosis results and reports only place a marker through the marks manager, at the given
    /// position or at the unit's position.
    /// </summary>
    public void MistakeToDiagnosis(Vector3 _posMistake)
    {
        marksManager.ActiveObjFalse(_posMistake);
    }
    public void CorrectDiagnosis(Vector3 _PosCorrect)
    {
        marksManager.ActiveObjectTrue(_PosCorrect);
    }
    public void ReportConfirmation(Unit _unit)
    {
        marksManager.ActiveObjectConfirmation(_unit.ReturnPos());
    }
    public void ReportTroubled(Unit _unit)
    {
        marksManager.ActiveObjectTroubled(_unit.ReturnPos());
    }
    public void ReportRedSituation(Unit _unit)
    {
        marksManager.ActiveObjectRedSitution(_unit.ReturnPos());
    }

    /// <summary>
    /// Static, so any script can read or change the mood without holding the instance.
    /// </summary>
    public static MoodGame ReturnMoodGame()
    {
        return moodGame;
    }
    public static void SetMoodGame(MoodGame _moodGame)
    {
        moodGame = _moodGame;
    }
    public void OnClickUpgradeButton()
    {
        Core.Instance.OnClickUpgrade();
    }
    public void SetActiveExitButtonWhenArriveGoal(bool _bool, Action _a_OnClickExitButton)
    {
        ui.SetActiveExitButtonWhenArriveGoal(_bool, _a_OnClickExitButton);
    }
    public void OnClickExitButtonWhenArriveGoal()
    {
        EndWin(nowWinLevel.WinType);
    }
    /// <summary>
    /// Coins equal to the level's coin value are added only when the video callback reports true.
    /// </summary>
    public void OnClickVedio_EndPanel()
    {
        VidioManager.Instance.PlayVideo((bool r) =>
        {
            if (r)
            {
                CurrencyManager.Instance.AddCurrency(NameCurrency.Coin, levelInfo.ReturnValueCoinGetInLevel());
            }
        });
    }
    public void ClosedPageShowInformationComputer()
    {
        CheckActiveTutorialMisDiagnosisCondition();
        CheckActiveTutorialPatienceCondition();
    }
    /// <summary>
    /// Loops backwards over the currencies of the level at the section's IndexLevel and adds each
    /// one. Keys also count toward the key daily task by their amount. Nothing is granted when
    /// _Succeed is false.
    /// </summary>
    public void AddCurrencyLevel(MetaLevels.SectionLevels _sectionLevel, bool _Succeed)
    {
        if (_Succeed)
        {
            for (int i = _sectionLevel.levels[_sectionLevel.IndexLevel].currencyies.Count - 1; i >= 0; i--)
            {
                CurrencyManager.Instance.AddCurrency(_sectionLevel.levels[_sectionLevel.IndexLevel].currencyies[i]);
                if (_sectionLevel.levels[_sectionLevel.IndexLevel].currencyies[i].type == NameCurrency.Key)
                {
                    Core.Instance.AddDailyTask(DataDailyTasks.TypedailyTask.GetNumberKeis, _sectionLevel.levels[_sectionLevel.IndexLevel].currencyies[i].count);
                }
            }
        }
    }
    public enum MoodGame
    {
        Start,
        Playing,
        Pause,
        End
    }
    /// <summary>
    /// Raised by level info once all goals are met. It shows the exit button, and pressing that
    /// button ends the game through EndWin, after which EndGame hides the button again.
    /// </summary>
    public void GetAllGoals()
    {
        SetActiveExitButtonWhenArriveGoal(true, OnClickExitButtonWhenArriveGoal);
    }
    /// <summary>
    /// Sends a reward effect from the given start point toward the goal slot in the UI.
    /// </summary>
    public void ActiveVitualGetGoal(Vector3 _trStart, Dataset_Level.GoalType _goalType, int _count)
    {
        Core.Instance.ActiveVitualGetReward_GamePlay(_trStart, ui.ReturnTrGoal(), _goalType, _count, false, true);
    }
    public void ActiveSpecialGuard()
    {
        Core.Instance.ActiveSpecialGuard();
    }
    public void EndTaskSpecialGuard()
    {
        Core.Instance.EndTaskSpecialGuard();
    }
    /// <summary>
    /// Shows the tutorial only on levels with this condition and only while the stored flag is 0.
    /// Completing it raises the flag, so it never appears again until PlayerPrefs is cleared. A
    /// level has a single condition type, so at most one of the two tutorials shows.
    /// </summary>
    public void CheckActiveTutorialPatienceCondition()
    {
        if (index_tutorial_condotion_endPatience == 0 && nowLevel.level.m_conditionType == Dataset_Level.ConditionType.EndPatienceUnit)
        {
            toturialConditionEndPatience.ShowAndGetIndex(() =>
            {
                index_tutorial_condotion_endPatience++;
                MainManager.Instance.SetMoodGame(MainManager.MoodGame.normalGame);
            });
        }
    }
    public void CheckActiveTutorialMisDiagnosisCondition()
    {
        if (index_tutorial_condotion_misDiagnosis == 0 && nowLevel.level.m_conditionType == Dataset_Level.ConditionType.DoNotWrong)
        {
            toturialConditionMisdiagnosis.ShowAndGetIndex(() =>
            {
                index_tutorial_condotion_misDiagnosis++;
                MainManager.Instance.SetMoodGame(MainManager.MoodGame.normalGame);
            });
        }
    }
    public void CorrectDiagnosisRedSituation()
    {
        ui.CorrectDiagnosisRedSituation();
    }
    /// <summary>
    /// Shown again when robot selection ends, and hidden while it runs.
    /// </summary>
    public void ActiveRefrenceObjects_ObvirexRobot()
    {
        for (int i = refrenceObjects_ObvirexRobot.Count - 1; i >= 0; i--)
        {
            refrenceObjects_ObvirexRobot[i].ActiveObject();
        }
    }
    public void DeActiveRefrenceObjects_obvirexRobot()
    {
        for (int i = refrenceObjects_ObvirexRobot.Count - 1; i >= 0; i--)
        {
            refrenceObjects_ObvirexRobot[i].DeActiveObject();
        }
    }

    [System.Serializable]
    public class CountPowerUps
    {
        public TypePowerUp typePowerUp;
        /// <summary>
        /// Stored under "CountPowerUp" plus the enum member's name, so renaming a member makes its
        /// count read as 0.
        /// </summary>
        public int countPowerUp
        {
            get
            {
                return PlayerPrefs.GetInt("CountPowerUp" + typePowerUp.ToString(), 0);
            }
            set
            {
                PlayerPrefs.SetInt("CountPowerUp" + typePowerUp.ToString(), value);
            }
        }
    }
    [System.Serializable]
    public class CountBoosters
    {
        public TypeBooster typeBooster;
        /// <summary>
        /// Stored under "CountBooster" plus the enum member's name, with the same rename behaviour
        /// as the power-up counts.
        /// </summary>
        public int countBooster
        {
            get
            {
                return PlayerPrefs.GetInt("CountBooster" + typeBooster.ToString(), 0);
            }
            set
            {
                PlayerPrefs.SetInt("CountBooster" + typeBooster.ToString(), value);
            }
        }
    }
}

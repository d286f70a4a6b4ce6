/*
 * Core is a scene controller that persists across scene loads and prepares its sub-managers at
 * start. It then either runs the first-start tutorial check or loads the menu. Menu code hands it
 * the chosen level through SetInformationLevelFromMenu. Gameplay code reports the outcome through
 * EndGamePlay, which updates analytics, energy, the win streak, section progress and daily tasks.
 * Most other methods forward to the tutorial, shop, currency, gem or UI managers, and several
 * unit-related tutorial hooks do nothing unless checkTutorial is set. OnDestroy runs the
 * end-of-game steps for energy, gem and the shared managers.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Dalsaza.Client;
using Dalsaza.Client.Sound;
using Spine.Unity;
using UnityEngine.Rendering.Universal;
using static LantaLin.SpecialData;

public class Core : SceneController
{
    /// <summary>
    /// Raised by FinishContinuousTutorial, which checks for null first, so having no subscribers is
    /// harmless.
    /// </summary>
    public event Action a_RunWhenFinishContinuousTutorial;
    /// <summary>
    /// SetBoosters clears and refills this list in place. ReturnListBoosters hands out this same
    /// list object, so holders of it see later changes.
    /// </summary>
    public List<Booster> boostersActiveInLevel = new List<Booster>();

    /// <summary>
    /// Backing field for Instance. Awake assigns it, so Instance only falls back to a scene search
    /// when it is read before Awake has run.
    /// </summary>
    private static Core _refrence;
    /// <summary>
    /// When false, Start skips the tutorial check and loads the menu directly. The unit tutorial
    /// hooks below also become no-ops.
    /// </summary>
    public bool checkTutorial;
    public MetaLevels.SectionLevels sectionLevels;
    public MetaLevels.SectionLevels.Level dataSet_Level;
    public DataCity dataCity;
    public int indexLevel;

    [SerializeField] private MainCoin mainCoin;
    [SerializeField] private PowerUpsAndBoosters powerupsAndBoosters;
    [SerializeField] private Core_Ui core_Ui;
    [SerializeField] private AchivmentManager achivmentManager;
    [SerializeField] private EnergyManager energyManager;
    /// <summary>
    /// Not a stored reference: every read returns TutorialManager_Test.Instance.
    /// </summary>
    [SerializeField] private TutorialManager_Test tutorialManager { get { return TutorialManager_Test.Instance; } }
    [SerializeField] private Core_Managers manager;
    [SerializeField] private ManagerVitualGetRewards managerVitualGetRewards;
    [SerializeField] private VitualReciveRewardManager _managerVitualGetRewards;
    [Header("Gem")]
    [SerializeField] private Core_Gem gem;
    public BlackPage BlackPageRefrence;
    [Header("ShowerAddCurrency")]
    [SerializeField] private ShowerCurrenciesManager showerCurrenciesManager;
    [SerializeField] private BagManager bagManager;
    [Header("Tutorial")]
    public int indexTutorialNeedFullEnergy;
    /// <summary>
    /// Tutorial steps that are stepped back by one when the tutorial is not played on start.
    /// IsActiveTutorial applies at most one match.
    /// </summary>
    public int[] indexTutorialNeedBackBeforeTutorial;
    /// <summary>
    /// Tracks whether FrizeTime is in effect, so IsActiveFrizeTime can report it without reading
    /// Time.timeScale.
    /// </summary>
    private bool isFrizeTime;

    [Header("Test")]
    public LantaLin.SpecialData.Sound.Sfx test_01;
    public LantaLin.SpecialData.Sound.Sfx test_02;
    public LantaLin.SpecialData.Sound.Sfx test_03;

    public static Core Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<Core>();
            }
            return _refrence;
        }
    }
    DailyTaskManager dailyTaskManager { get { return DailyTaskManager.Instance; } }
    MetaLevels metaLevels { get { return MetaLevels.Instance; } }
    /// <summary>
    /// The win streak is kept in PlayerPrefs under "CounterSucceedInRow", so it survives restarts.
    /// Every read or write goes straight to PlayerPrefs.
    /// </summary>
    private int counterSucceedInRow
    {
        get { return PlayerPrefs.GetInt("CounterSucceedInRow", 0); }
        set { PlayerPrefs.SetInt("CounterSucceedInRow", value); }
    }


    Dataset_Level levelActive;
    /// <summary>
    /// Set by IsActiveTutorial and exposed through ReturnIsTutorial.
    /// </summary>
    bool playTutorial;
    private void Awake()
    {
        _refrence = this;
    }
    protected override void Start()
    {
        // Core must outlive the scene loads that Start triggers right below.
        DontDestroyOnLoad(gameObject);
        // Sub-managers are prepared before any scene is requested, so the loaded scene finds them
        // ready.
        LoadingBeforeLoadScene();
        // With vSyncCount at 0, Unity stops syncing to the display refresh, and frame pacing
        // follows Application.targetFrameRate.
        QualitySettings.vSyncCount = 0;
        if (Time.timeScale == 1)
        {
            isFrizeTime = false;
        }
        // CheckStartGameForTutorial reports back through IsActiveTutorial, which loads either the
        // gameplay or the menu scene.
        if (checkTutorial)
        {
            CheckStartGameForTutorial();
        }
        else
        {
            TutorialManager_Test.Instance.checkTutorial = false;
            Scenes.LoadStartScene(SceneEnum.Menu);
        }
    }
    void Update()
    {
        // Debug keys. The else-if chain plays at most one test sound per frame.
        if (Input.GetKeyDown(KeyCode.T))
        {
            SoundController.Instance.Play((int)test_01);
        }
        else if (Input.GetKeyDown(KeyCode.Y))
        {
            SoundController.Instance.Play((int)test_02);
        }
        else if (Input.GetKeyDown(KeyCode.U))
        {
            SoundController.Instance.Play((int)test_03);
        }
    }
    void OnEnable()
    {
        // These subscriptions are removed in OnDisable. Currency additions reach AddCurrency,
        // which only reacts to unlimited energy.
        CurrencyManager.Instance.a_AddCurrency += AddCurrency;
        core_Ui.a_BuyItemUpgrade += BuyItemUpgrade;
        core_Ui.a_CanNotUpgradeItemByGem += ActiveGemShop;
        // The ads message may be absent from the scene. When it is present, it starts hidden.
        if (Core_MassageDonotExistAds.Instance != null)
        {
            Core_MassageDonotExistAds.Instance.Deactive();
        }
    }
    void OnDisable()
    {
        core_Ui.a_BuyItemUpgrade -= BuyItemUpgrade;
        CurrencyManager.Instance.a_AddCurrency -= AddCurrency;
        core_Ui.a_CanNotUpgradeItemByGem -= ActiveGemShop;
    }
    void OnDestroy()
    {
        LoadingBeforeEndGame_Energy();
        gem.LoadingBeforeEndGame();
        LoadingBeforeEndGame();
    }
    #region Loading before game 
    public void LoadingBeforeLoadScene()
    {
        // The game mood is set to normal before any sub-manager is prepared.
        MainManager.Instance.SetMoodGame(MainManager.MoodGame.normalGame);
        mainCoin.LoadingBeforeStartCore();
        powerupsAndBoosters.LoadingBeforeLoadSceneCore();
        LoadingBeforeStartGame();
        LoadingBeforeStartGame_Energy();
        gem.LoadingBeforeStartGame();
        _managerVitualGetRewards.LoadingBeforeStartGame();
    }
    /// <summary>
    /// Shared start-up for UI, managers, tutorial, bag and currency shower. It also hides the
    /// ErrorBuy popup.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        core_Ui.LoadingBeforeStartGame();
        manager.LoadingBeforeStartGame();
        tutorialManager.LoadingBeforeStartGame();
        bagManager.LoadingBeforeStartGame();
        showerCurrenciesManager.LoadingBeforeStartGame();
        ErrorBuy.Instance.DeActive();
    }
    /// <summary>
    /// End-of-game counterpart used by OnDestroy. It also ends the reward-effect manager, which
    /// LoadingBeforeLoadScene starts separately.
    /// </summary>
    public void LoadingBeforeEndGame()
    {
        core_Ui.LoadingBeforeEndGame();
        manager.LoadingBeforeEndGame();
        tutorialManager.LoadingBeforeEndGame();
        _managerVitualGetRewards.LoadingBeforeEndGame();
        bagManager.LoadingBeforeEndGame();
        showerCurrenciesManager.LoadingBeforeEndGame();
    }
    #endregion
    public int GetIndexSection()
    {
        return MetaLevels.Instance.ReturnIndexSection();
    }
    /// <summary>
    /// Stores the selected level for the coming gameplay. Powerups load that level's data and the
    /// UI receives the same values. The Return* getters below read these fields back.
    /// </summary>
    public void SetInformationLevelFromMenu(MetaLevels.SectionLevels _sectionLevel, MetaLevels.SectionLevels.Level _dataset_level, DataCity _dataCity, int _indexLevel)
    {
        sectionLevels = _sectionLevel;
        dataSet_Level = _dataset_level;
        dataCity = _dataCity;
        indexLevel = _indexLevel;
        powerupsAndBoosters.LoadingAfterSelectLevel(dataSet_Level);
        core_Ui.SetInformation(_sectionLevel, _dataset_level, _dataCity, _indexLevel);
    }
    public void SetBoosters(List<Booster> _boostersActived)
    {
        // Clearing first stops boosters from an earlier level carrying over. An empty argument
        // leaves the list empty; the argument must not be null, because Count is read.
        boostersActiveInLevel.Clear();
        if (_boostersActived.Count > 0)
        {
            boostersActiveInLevel.AddRange(_boostersActived);
        }
    }
    public void AddAchivment(AchivmentsData.TypeAchivment _typeAchivment, int _count)
    {
        achivmentManager.AddAchivment(_typeAchivment, _count);
    }
    public void AddDailyTask(DataDailyTasks.TypedailyTask _typedaily, int _count)
    {
        dailyTaskManager.AddDailyTask(_typedaily, _count);
    }
    public void ZeroDailyTask(DataDailyTasks.TypedailyTask _typedaily)
    {
        dailyTaskManager.ZeroDailyTask(_typedaily);
    }
    public List<Booster> ReturnListBoosters()
    {
        return boostersActiveInLevel;
    }
    public DataCity ReturnDataCity()
    {
        return dataCity;
    }
    public MetaLevels.SectionLevels ReturnSectionLevel()
    {
        return sectionLevels;
    }
    public MetaLevels.SectionLevels.Level ReturnLevel()
    {
        return dataSet_Level;
    }
    public int ReturnIndexLevel()
    {
        return indexLevel;
    }
    /// <summary>
    /// The tutorial manager is told first in both cases. On success: a Complete analytics event
    /// with city, section and level names plus coins, one energy back, streak +1, a section
    /// progress check and two daily tasks. On failure: a Fail event, the streak is reset to 0 and
    /// the in-a-row task is zeroed. Example: win, win, win, lose gives a streak of 1, 2, 3, then 0.
    /// </summary>
    public void EndGamePlay(bool _Succeed, int _coin = 0)
    {
        tutorialManager.EndGame(_Succeed);
        if (_Succeed)
        {
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, dataCity.name, sectionLevels.nameSection, dataSet_Level.name, _coin);
            // Uses EnergyManager.Instance rather than the serialized energyManager field.
            EnergyManager.Instance.AddValue(1);
            counterSucceedInRow++;
            metaLevels.CheckIndexSection(indexLevel);
            AddDailyTask(DataDailyTasks.TypedailyTask.CompleteNumberSuccessfulMissionsInARow, 1);
            AddDailyTask(DataDailyTasks.TypedailyTask.DoNumberMission, 1);
        }
        else
        {
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, dataCity.name, sectionLevels.nameSection, dataSet_Level.name, _coin);
            counterSucceedInRow = 0;
            ZeroDailyTask(DataDailyTasks.TypedailyTask.CompleteNumberSuccessfulMissionsInARow);
        }
    }
    public void LowIndexTutorial_GameOverAndBackMenu(bool _lowIndex)
    {
        tutorialManager.ResetIndexLevel(_lowIndex);
    }
    /// <summary>
    /// Only in tutorial mode; it forwards with the flag set to true.
    /// </summary>
    public void IsActiveDefultUnitPool(Unit _unit)
    {
        if (checkTutorial)
        {
            ActiveDefultUnit(_unit, true);
        }
    }
    public void ActiveSpecialUnit(Unit _unit)
    {
        if (checkTutorial)
        {
            tutorialManager.ActiveSpecialUnit(_unit);
        }
    }
    public void EscapeUnit()
    {
        if (checkTutorial)
        {
            tutorialManager.EscapeUnit();
        }
    }
    public void ActiveUnitPool()
    {
        if (checkTutorial)
        {
            tutorialManager.ActiveUnitPool();
        }
    }
    public void ActiveSpecialGuard()
    {
        if (checkTutorial)
        {
            tutorialManager.ActiveSpecialGuard();
        }
    }
    public void EndTaskSpecialGuard()
    {
        if (checkTutorial)
        {
            tutorialManager.EndTaskSpecialGuard();
        }
    }
    public void AddMainCoin(int _value)
    {
        mainCoin.AddValue(_value);
    }
    public PowerUpsAndBoosters.DataActiveBooster[] ReturnDataActiveBoosters()
    {
        return powerupsAndBoosters.ReturnDataActiveBoosters();
    }
    public PowerUpsAndBoosters.DataActivePowerUp[] ReturnDataActivePowerUps()
    {
        return powerupsAndBoosters.ReturnDataActivePowerUps();
    }
    /// <summary>
    /// Opens the shop with only the booster tab flag set.
    /// </summary>
    public void DonotHaveBooster()
    {
        ActiveShopManager(false, true, false);
    }
    public void BuyItemUpgrade()
    {
        dailyTaskManager.AddDailyTask(DataDailyTasks.TypedailyTask.UpgradeOneItem, 1);
    }
    public void ActiveGemShop()
    {
        ActiveShopManager(true, false, false);
    }
    /// <summary>
    /// With no arguments, only the special shop flag is true.
    /// </summary>
    public void ActiveShopManager(bool _activeGemShop = false, bool _activeBoosterShop = false, bool _activeSpecialShop = true)
    {
        ShopManager.Instance.OnClickIconShop(_activeGemShop, _activeBoosterShop, _activeSpecialShop);
    }
    public void OnClickUpgrade()
    {
        core_Ui.OnClickUpgradeButton();
    }
    /// <summary>
    /// Fills the station upgrade info before opening the upgrade panel, so the panel shows the new
    /// data.
    /// </summary>
    public void SetInfoUpgrade_Station(int _indexCity, Dataset_LevelUp _dataLevelUp)
    {
        core_Ui.SetInfoUpgrade_Station(_indexCity, _dataLevelUp);
        OnClickUpgrade();
    }

    public void LoadingBeforeStartGame_Energy()
    {
        energyManager.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame_Energy()
    {
        energyManager.LoadingBeforeEndGame();
    }

    public void SetActiveMassageDonotHaveGem(bool _bool)
    {
        gem.SetActiveMassageDonotHaveGem(_bool);
    }
    /// <summary>
    /// Handler for CurrencyManager.a_AddCurrency. Only UnLimitedEnergy is acted on here, and its
    /// value is passed to ActiveUnLimitEnergy. Other currency types are ignored by Core.
    /// </summary>
    public void AddCurrency(NameCurrency _typeCurrency, int _value)
    {
        if (_typeCurrency == NameCurrency.UnLimitedEnergy)
        {
            energyManager.ActiveUnLimitEnergy(_value);
        }
    }
    public void ActiveVitualGetReward_GamePlay(Vector3 _start, Transform _trTarget, Dataset_Level.GoalType _goaType, int _count, bool _isUiStartPos, bool _isUiTargetPos)
    {
        // The coroutine runs on Core. The target position is copied when the call is made, so
        // later movement of _trTarget is not followed. _trTarget must not be null.
        StartCoroutine(_managerVitualGetRewards.SetInfoForActive_GamePlay(_goaType, _start, _trTarget.position, _count, _isUiStartPos, _isUiTargetPos, null));
    }
    public void DeActiveAllVitualReward()
    {
        _managerVitualGetRewards.DeActiveAllPools();
    }
    public void CheckStartGameForTutorial()
    {
        tutorialManager.CheckFirstStartGame(IsActiveTutorial);
    }
    /// <summary>
    /// Uses the section's first level at index 0, and the city found by casting the section's
    /// cityType to an index into TotalDataCities.
    /// </summary>
    public void SetInfoSectionForTutorial(MetaLevels.SectionLevels _sectionLevel)
    {
        SetInformationLevelFromMenu(_sectionLevel, _sectionLevel.levels[0], TotalDataCities.Instance.dataCities[(int)_sectionLevel.cityType], 0);
    }
    /// <summary>
    /// Callback from CheckFirstStartGame. If the tutorial is active, the first section is set and
    /// gameplay loads. Otherwise, example: with indexTutorialNeedBackBeforeTutorial {2, 5} and
    /// indexTutorial 5, the index becomes 4; then energy is checked against
    /// indexTutorialNeedFullEnergy and the menu loads.
    /// </summary>
    public void IsActiveTutorial(bool _isActive)
    {
        playTutorial = _isActive;
        if (_isActive)
        {
            SetInfoSectionForTutorial(metaLevels.sectionLevels[0]);
            Scenes.LoadStartScene(SceneEnum.GamePlay);
        }
        else
        {
            // Scans from the end, and the break limits it to a single decrement even if values
            // repeat.
            for (int i = indexTutorialNeedBackBeforeTutorial.Length - 1; i >= 0; i--)
            {
                if (indexTutorialNeedBackBeforeTutorial[i] == tutorialManager.indexTutorial)
                {
                    tutorialManager.indexTutorial--;
                    break;
                }
            }
            CheckFullEnergyForTutorial();
            Scenes.LoadStartScene(SceneEnum.Menu);
        }
    }
    public void CheckFullEnergyForTutorial()
    {
        // Example: with the threshold at 3, index 3 refills energy and index 4 does not.
        if (tutorialManager.indexTutorial <= indexTutorialNeedFullEnergy)
        {
            energyManager.Full();
        }
    }
    public void ActiveDefultUnit(Unit _unit, bool _bool)
    {
        tutorialManager.ActiveDefultUnit(_unit, _bool);
    }

    public bool ReturnIsTutorial()
    {
        return playTutorial;
    }
    public void EndSearchSoldier()
    {
        tutorialManager.EndSearchSoldier();
    }
    public void FinishContinuousTutorial()
    {
        if (a_RunWhenFinishContinuousTutorial != null)
        {
            a_RunWhenFinishContinuousTutorial();
        }
    }
    public int ReturnIndexTutorial()
    {
        return tutorialManager.ReturnIndexTutorial();
    }
    public void FrizeTime()
    {
        // A timeScale of 0 halts scaled time. Pair this with UnFrizeTime, which restores 1 rather
        // than any earlier scale.
        Time.timeScale = 0;
        isFrizeTime = true;
    }
    public void UnFrizeTime()
    {
        Time.timeScale = 1;
        isFrizeTime = false;
    }
    public bool IsActiveFrizeTime()
    {
        return isFrizeTime;
    }
    [SerializeField] private Canvas canvas;
    public Vector3 ChangeWorldPointToUiPoint(Vector3 _point)
    {
        // The conversion uses the serialized canvas.
        return ConvertWorldPointToUiPoint.Instance.ReturnPoint(canvas, _point);
    }
    /// <summary>
    /// Can be run from the inspector context menu. It wipes every PlayerPrefs key, including the
    /// win streak and the daily reward index.
    /// </summary>
    [ContextMenu("ClearAllData")]
    public void ClearAllData()
    {
        PlayerPrefs.DeleteAll();
    }

}

/*
 * Menu scene controller that wires menu widgets to the shared Core and LevelManager singletons.
 * OnEnable subscribes its handlers to widget events and OnDisable removes them. Start calls
 * LoadingBeforeStartMenu, which initialises every sub-manager, and StartGame calls
 * LoadingBeforeEndMenu before loading the gameplay scene. Choosing a level goes through
 * SetInformationLevel, which collects the chosen boosters, hands level and booster data to Core,
 * then refreshes the menu UI. Most clicks are forwarded straight to Core or LevelManager.
 */
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData.Sound;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Menu : SceneController
{
    private static Menu _refrence;

    [SerializeField] private Ui_Menu ui_Menu;
    [SerializeField] private ShowInfoSectionLevel levelDataManager_Menu;
    [SerializeField] private LevelManager levelManager { get { return LevelManager.Instance; } }
    [SerializeField] private BinManager binManager;
    [SerializeField] private ShowerEnergyManager showerEnergyManager;
    [SerializeField] private ShowerCarShopManager showerCarShopManager;
    [SerializeField] private ShowerDailyRewardManager showerDailyReward;
    [SerializeField] private ShowAchivments showerAchivment;
    [SerializeField] private Menu_Environment environment;
    [SerializeField] private TutorialHandController_Menu tutorialHandController_Menu;
    public List<Booster> boostersActiveInLevel = new List<Booster>();

    public MetaLevels.SectionLevels sectionLevel;
    public MetaLevels.SectionLevels.Level dataset_level;
    public DataCity dataCity;
    public int indexLevel;

    [Header("PowerUp")]

    [Header("Manager")]
    [SerializeField] private ManagerMenu managerMenu;

    [Header("Setting")]
    [SerializeField] private ShowerSetting showerSetting;

    [Header("Tutorial")]
    [SerializeField] private int countLevelPlayInTotial;
    [Header("Music")]
    public Music MusicMenu;
    /// <summary>
    /// Awake normally sets the reference; before that, or after the object is destroyed, the first
    /// access searches the scene for a Menu.
    /// </summary>
    public static Menu Instance
    {
        get
        {
            if (_refrence == null) { _refrence = FindObjectOfType<Menu>(); }
            return _refrence;
        }
    }

    private void Awake()
    {
        _refrence = this;
    }


    protected override void Start()
    {
        base.Start();

        // Time scale is reset to normal only when Core exists and its freeze time is not active,
        // so a running freeze keeps its scale.
        if (Core.Instance != null && !Core.Instance.IsActiveFrizeTime())
        {
            Time.timeScale = 1f;
        }
        // Without MainManager the method returns early: the frame rate is not set and no
        // sub-manager is initialised.
        if (MainManager.Instance == null) return; Application.targetFrameRate = 60;
        LoadingBeforeStartMenu();
    }

    /// <summary>
    /// Runs before Start, so the handlers are attached before LoadingBeforeStartMenu initialises
    /// the widgets that raise these events.
    /// </summary>
    private void OnEnable()
    {
        if(SoundController.Instance != null)
        {
            SoundController.Instance.PauseAllCategory(Category.Music);
            SoundController.Instance.Play((int)MusicMenu);
        }
        if(Core_MassageDonotExistAds.Instance != null)
        {
            Core_MassageDonotExistAds.Instance.Deactive();
        }
        ui_Menu.a_UseBooster += UseBooster;
        levelDataManager_Menu.a_OnClickUpgradeButton += OnClickUpgrade;
        levelDataManager_Menu.a_OnClickAddIndexLevelSectionLevel += OnClickAddIndexLevelInSectionLevel;
        levelDataManager_Menu.a_OnClickLowIndexLevelSectionLevel += OnClickLowIndexLevelInSectionLevel;
        if (Core.Instance != null)
        {
            Core.Instance.a_RunWhenFinishContinuousTutorial += RunWhenFinishContinuousTutorial;
            // The bottle icon and section environment are set up from Core's tutorial and section
            // indices only when Core exists.
            managerMenu.CheckActiveShowerIconBottle(Core.Instance.ReturnIndexTutorial());
            environment.SetInfoLevel(Core.Instance.GetIndexSection());
        }
        ui_Menu.a_OnClickPlusGem += OnClickPlusGem;
        ui_Menu.a_ActiveShop += ActiveBoosterShop;
        environment.a_OnClickUpgrade += OnClickUpgrade_City;
    }

    private void OnDisable()
    {
        ui_Menu.a_UseBooster -= UseBooster;
        levelDataManager_Menu.a_OnClickUpgradeButton -= OnClickUpgrade;
        levelDataManager_Menu.a_OnClickAddIndexLevelSectionLevel -= OnClickAddIndexLevelInSectionLevel;
        levelDataManager_Menu.a_OnClickLowIndexLevelSectionLevel -= OnClickLowIndexLevelInSectionLevel;
        if (Core.Instance != null)
        {
            Core.Instance.a_RunWhenFinishContinuousTutorial -= RunWhenFinishContinuousTutorial;
        }
        ui_Menu.a_OnClickPlusGem -= OnClickPlusGem;
        environment.a_OnClickUpgrade -= OnClickUpgrade_City;
        ui_Menu.a_ActiveShop -= ActiveBoosterShop;
    }
    public void LoadingBeforeStartMenu()
    {
        levelManager.LoadingBeforeStartMenu();
        levelDataManager_Menu.LoadingBeforeStartMenu();
        ui_Menu.LoadingBeforeStartMenu();
        managerMenu.LoadingBeforeStartMenu();
        // Emptied on each menu load, so the booster list holds only boosters chosen since then.
        boostersActiveInLevel.Clear();
        showerEnergyManager.LoadingBeforeStartGame();
        binManager.LoadingBeforeStartMenu();
        showerCarShopManager.LoadingBeforeStartGame();
        showerDailyReward.LoadingBeforeStartGame();
        showerAchivment.LoadingBeforeStartGame();
        environment.LoadingBeforeStartGame();
        tutorialHandController_Menu.LoadingBeforeStartGame();
        LoadingBeforeStartGame_Setting();
    }

    /// <summary>
    /// Tears down the same sub-managers that LoadingBeforeStartMenu set up, then clears Core's
    /// virtual rewards; StartGame calls it before the scene changes.
    /// </summary>
    public void LoadingBeforeEndMenu()
    {
        ui_Menu.LoadingBeforeEndMenu();
        levelManager.LoadingBeforeEndMenu();
        managerMenu.LoadingBeforeEndMenu();
        showerEnergyManager.LoadingBeforeEndGame();
        binManager.LoadingBeforeEndMenu();
        showerCarShopManager.LoadingBeforeEndGame();
        showerDailyReward.LoadingBeforeEndGame();
        showerAchivment.LoadingBeforeEndGame();
        environment.LoadingBeforeEndGame();
        tutorialHandController_Menu.LoadingBeforeEndGame();
        LoadingBeforeEndGame_setting();
        Core.Instance.DeActiveAllVitualReward();
    }

    /// <summary>
    /// The order matters: the boosters are pushed to Core through ActiveBoosterInLevel(null) before
    /// ui_Menu reads them back with ReturnDataActiveBoosters, and Core receives the level data
    /// before the UI is refreshed.
    /// </summary>
    public void SetInformationLevel(MetaLevels.SectionLevels _sectionLevel, MetaLevels.SectionLevels.Level _dataLevel, DataCity _dataCity, int _indexLevel)
    {
        sectionLevel = _sectionLevel;
        dataset_level = _dataLevel;
        dataCity = _dataCity;
        indexLevel = _indexLevel;
        // AddRange appends the UI's list as it is, without the duplicate check that
        // ActiveBoosterInLevel applies.
        boostersActiveInLevel.AddRange(ui_Menu.boostersActived);
        ActiveBoosterInLevel(null);
        GiveInformationToCore();
        ui_Menu.LoadingAfterSelectedLevel(_dataLevel, Core.Instance.ReturnDataActiveBoosters());
        SetInfoLevel(this.dataCity, this.sectionLevel, this.dataset_level);
    }
    public void StartGame()
    {
        LoadingBeforeEndMenu();
        Scenes.Load(SceneEnum.GamePlay, true);
    }
    public void GiveInformationToCore()
    {
        Core.Instance.SetInformationLevelFromMenu(sectionLevel, dataset_level, dataCity, indexLevel);
    }
    public void OnClickUpgrade()
    {

        Core.Instance.OnClickUpgrade();
    }
    public void EndGamePlay(bool _Succeed)
    {
        levelManager.EndGamePlay(_Succeed);
    }
    /// <summary>
    /// A null argument only sends the current list to Core again. A booster is added once, so
    /// adding one already in the list changes nothing, and Core always receives the whole list.
    /// </summary>
    public void ActiveBoosterInLevel(Booster _boostersActived)
    {
        if (_boostersActived == null)
        {
            Core.Instance.SetBoosters(boostersActiveInLevel);
            return;
        }

        if (!boostersActiveInLevel.Contains(_boostersActived))
        {
            boostersActiveInLevel.Add(_boostersActived);
        }
        Core.Instance.SetBoosters(boostersActiveInLevel);

    }
    public void OnClickAddIndexLevelInSectionLevel()
    {
        levelManager.OnClickAddIndexLevel();
    }
    public void OnClickLowIndexLevelInSectionLevel()
    {
        levelManager.OnClickLowIndexLevel();
    }
    public void UseBooster(DataDailyTasks.TypedailyTask _typeDailyTask, int _count)
    {
        Core.Instance.AddDailyTask(_typeDailyTask, _count);
    }
    public void SetInfoLevel(DataCity _nowDataCity, MetaLevels.SectionLevels _nowSectionLevel, MetaLevels.SectionLevels.Level _nowLevel)
    {
        ui_Menu.SetInfoLevel(_nowDataCity, _nowSectionLevel, _nowLevel);
    }
    public void OnClickPlusGem()
    {
        ActiveGemShop();
    }
    public void OnClickUpgrade_City(int _indexCity, Dataset_LevelUp _dataLevelUp)
    {
        Core.Instance.SetInfoUpgrade_Station(_indexCity, _dataLevelUp);
    }
    public int ReturnIndexLevel()
    {
        return indexLevel;
    }

    public void RunWhenFinishContinuousTutorial()
    {
        showerDailyReward.WhenFinishContinuousTutorial();
        MustPlayedLevelsInTutorial();
    }
    /// <summary>
    /// Raises the level index of the first countLevelPlayInTotial sections to at least 1; with a
    /// count of 3 and indices 0, 2, 0 they become 1, 2, 1. The count must not exceed the number of
    /// section levels.
    /// </summary>
    public void MustPlayedLevelsInTutorial()
    {
        for (int i = 0; i < countLevelPlayInTotial; i++)
        {
            if (MetaLevels.Instance.sectionLevels[i].IndexLevel < 1)
            {
                MetaLevels.Instance.sectionLevels[i].IndexLevel = 1;
            }
        }
    }

    public TutorialHandController_Menu ReturnTutorialHandMenu()
    {
        return tutorialHandController_Menu;
    }
    public void ActiveBoosterShop()
    {
        Core.Instance.DonotHaveBooster();
    }
    public void ActiveGemShop()
    {
        Core.Instance.ActiveGemShop();
    }
    public void LoadingBeforeStartGame_Setting()
    {
        showerSetting.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame_setting()
    {
        showerSetting.LoadingBeforeEndGame();
    }
}

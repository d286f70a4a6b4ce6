/*
 * Runs the facility upgrade screen. Each facility has one Item_Upgrade row, and each row's add and
 * lower events are bound to the matching handlers here. Each row is filled from the chosen city's
 * entry in a Dataset_LevelUp. A city is picked either by SetInformationLevel, which keeps a
 * section level and uses its cityType as the index, or by OnClickUpgradeStation, which keeps a
 * plain index and clears the section level; handlers and refreshes use the section level whenever
 * it is set. An add click gives
 * the info panel a buy callback. When run, that callback spends the current level's cost, raises
 * the city's level index and redraws the panel and rows, or hands a_DonotEnoughCoin a callback
 * that finishes the raise later. LoadingBeforeStartMenu must run once before use, and
 * LoadingBeforeEndGame once at teardown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script quản lý tất cả dataset upgrade
/// </summary>

public class UpGradeManager : MonoBehaviour
{
    /// <summary>
    /// Khai báo từng upgrdade Item
    /// </summary>
    #region BaseUpgrade
    [SerializeField]
    private Item_Upgrade numberGate;
    /// <summary>
    /// Every row field below, like numberGate above it, raises a_OnClickAddIndex with its
    /// DataUpGrade and a_OnClickLowIndex with no argument. LoadingBeforeStartMenu binds both to
    /// this class's handlers, one pair per facility.
    /// </summary>
    [SerializeField]
    private Item_Upgrade checkTrunkSoldier;
    [SerializeField]
    private Item_Upgrade inquireSoldier;
    [SerializeField]
    private Item_Upgrade gateSoldier;
    [SerializeField]
    private Item_Upgrade penalty;
    [SerializeField]
    private Item_Upgrade policeStation;
    [SerializeField]
    private Item_Upgrade policeCar;
    [SerializeField]
    private Item_Upgrade dog;
    /// <summary>
    /// Its a_onClick event is routed to OnClickButtonExit, which notifies subscribers and then
    /// hides the whole screen.
    /// </summary>
    [SerializeField]
    private Clickable_Ui bttn_Exit;
    /// <summary>
    /// imageBack's sprite is replaced with the chosen city's spriteBack by either
    /// SetImageBackGround overload, each time a city is chosen.
    /// </summary>
    [Header("BackGround")]
    [SerializeField]
    private Image imageBack;
    #endregion

    /// <summary>
    /// Shows one item at one level and owns the buy action: SetInfoPanelInfoItem hands it the
    /// callback that performs a purchase, so nothing is charged until the player confirms there.
    /// </summary>
    [Header("InfoItem")]
    public Upgrade_InfoItem panelInfoItem;

    #region Action
    /// <summary>
    /// Receives the cost entry that could not be covered, plus a callback that raises the level and
    /// refreshes exactly as a successful purchase would. The subscriber decides whether and when
    /// that callback runs.
    /// </summary>
    public event System.Action<CurrencyManager.CurrencyNeeded, System.Action> a_DonotEnoughCoin;
    /// <summary>
    /// Raised by BuyAItemUpgrade after every level raise, once the panel and rows have already been
    /// redrawn for the new level.
    /// </summary>
    public event System.Action a_UpgradeItem;
    /// <summary>
    /// Raised from OnClickButtonExit just before the screen object is deactivated, so subscribers
    /// still see it active.
    /// </summary>
    public event System.Action a_OnClickButtonExit;
    #endregion

    /// <summary>
    /// Returns the shared singleton. Every handler and refresh in this class reads the
    /// dataset_LevelUp field instead, which holds whichever dataset was last passed in.
    /// </summary>
    public Dataset_LevelUp levelUp => Dataset_LevelUp.Instance;
    /// <summary>
    /// Set by SetInformationLevel or OnClickUpgradeStation. All click handlers index into it, so
    /// one of those two must run before any row can be clicked.
    /// </summary>
    private Dataset_LevelUp dataset_LevelUp;
    /// <summary>
    /// While set, this wins over indexCity in every add handler and in SetInfoPanelInfoItem, as
    /// their null checks show; OnClickUpgradeStation clears it. The lower handlers read indexCity.
    /// </summary>
    private MetaLevels.SectionLevels sectionLevel;
    /// <summary>
    /// Stored by SetInformationLevel and forwarded to SetInformationItems on each refresh.
    /// </summary>
    private MetaLevels.SectionLevels.Level level;

    /// <summary>
    /// City index set by OnClickUpgradeStation, and by SetInformationLevel from its cityType. The
    /// lower handlers always read it; the others read it only when sectionLevel is null.
    /// </summary>
    private int indexCity;
    private bool setIndexCity;
    private void Awake()
    {
    }

    /// <summary>
    /// One-time setup. Each row initialises first, then its add and lower events are bound, then
    /// the exit button is bound, and the info panel loads. Last, the screen is hidden until a city
    /// is chosen. Because += appends, calling this twice without LoadingBeforeEndGame in between
    /// binds every handler twice, so one click would run each handler twice.
    /// </summary>
    public void LoadingBeforeStartMenu()
    {
        numberGate.LoadingBeforeStartMenu();
        checkTrunkSoldier.LoadingBeforeStartMenu();
        inquireSoldier.LoadingBeforeStartMenu();
        gateSoldier.LoadingBeforeStartMenu();
        penalty.LoadingBeforeStartMenu();
        policeStation.LoadingBeforeStartMenu();
        policeCar.LoadingBeforeStartMenu();
        dog.LoadingBeforeStartMenu();

        // The add handlers take the row's DataUpGrade, which supplies the per-level cost lists
        // read during a purchase.
        numberGate.a_OnClickAddIndex += OnClickAddNumberGate;
        checkTrunkSoldier.a_OnClickAddIndex += OnClickAddCheckTrunkSoldier;
        inquireSoldier.a_OnClickAddIndex += OnClickAddInquireSoldier;
        gateSoldier.a_OnClickAddIndex += OnClickAddGateSoldier;
        penalty.a_OnClickAddIndex += OnClickAddPenalty;
        policeStation.a_OnClickAddIndex += OnClickAddPoliceStation;
        policeCar.a_OnClickAddIndex += OnClickAddPoliceCar;
        dog.a_OnClickAddIndex += OnClickAddDog;

        numberGate.a_OnClickLowIndex += OnClickLowNumberGate;
        checkTrunkSoldier.a_OnClickLowIndex += OnClickLowCheckTrunkSoldier;
        inquireSoldier.a_OnClickLowIndex += OnClickLowInquireSoldier;
        gateSoldier.a_OnClickLowIndex += OnClickLowGateSoldier;
        penalty.a_OnClickLowIndex += OnClickLowPenalty;
        policeStation.a_OnClickLowIndex += OnClickLowPoliceStation;
        policeCar.a_OnClickLowIndex += OnClickLowPoliceCar;
        dog.a_OnClickLowIndex += OnClickLowDog;

        bttn_Exit.a_onClick += OnClickButtonExit;

        // The panel is loaded after the rows are bound, so it is ready before any add click can
        // reach SetInfoPanelInfoItem.
        panelInfoItem.LoadingBeforeStartGame();

        // The screen starts hidden. Callers show it through SetActive(true) after choosing a city.
        SetActive(false);
    }

    /// <summary>
    /// Mirrors LoadingBeforeStartMenu in reverse. Handlers are removed with the same method groups
    /// used to add them, since delegates to the same instance method compare equal. Only then do
    /// the rows and panel run their own teardown.
    /// </summary>
    public void LoadingBeforeEndGame()
    {
        numberGate.a_OnClickAddIndex -= OnClickAddNumberGate;
        checkTrunkSoldier.a_OnClickAddIndex -= OnClickAddCheckTrunkSoldier;
        inquireSoldier.a_OnClickAddIndex -= OnClickAddInquireSoldier;
        gateSoldier.a_OnClickAddIndex -= OnClickAddGateSoldier;
        penalty.a_OnClickAddIndex -= OnClickAddPenalty;
        policeStation.a_OnClickAddIndex -= OnClickAddPoliceStation;
        policeCar.a_OnClickAddIndex -= OnClickAddPoliceCar;
        dog.a_OnClickAddIndex -= OnClickAddDog;

        numberGate.a_OnClickLowIndex -= OnClickLowNumberGate;
        checkTrunkSoldier.a_OnClickLowIndex -= OnClickLowCheckTrunkSoldier;
        inquireSoldier.a_OnClickLowIndex -= OnClickLowInquireSoldier;
        gateSoldier.a_OnClickLowIndex -= OnClickLowGateSoldier;
        penalty.a_OnClickLowIndex -= OnClickLowPenalty;
        policeStation.a_OnClickLowIndex -= OnClickLowPoliceStation;
        policeCar.a_OnClickLowIndex -= OnClickLowPoliceCar;
        dog.a_OnClickLowIndex -= OnClickLowDog;

        // The exit binding is removed too, so a later LoadingBeforeStartMenu re-adds it only once.
        bttn_Exit.a_onClick -= OnClickButtonExit;

        numberGate.LoadingBeforeEndGame();
        checkTrunkSoldier.LoadingBeforeEndGame();
        inquireSoldier.LoadingBeforeEndGame();
        gateSoldier.LoadingBeforeEndGame();
        penalty.LoadingBeforeEndGame();
        policeStation.LoadingBeforeEndGame();
        policeCar.LoadingBeforeEndGame();
        dog.LoadingBeforeEndGame();

        panelInfoItem.LoadingBeforeEndGame();
    }

    /// <summary>
    /// Shows or hides the entire upgrade screen, rows and background together, in one call.
    /// </summary>
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    /// <summary>
    /// set Thông tin về City
    /// </summary>
    public void SetInformationLevel(MetaLevels.SectionLevels _sectionLevel, Dataset_LevelUp _dataLevelUp,
                                    MetaLevels.SectionLevels.Level _level)
    {
        // These fields are kept so that later clicks and refreshes know which dataset and which
        // city to act on.
        dataset_LevelUp = _dataLevelUp;
        level = _level;
        sectionLevel = _sectionLevel;
        indexCity = (int)_sectionLevel.cityType;
        // Rows are filled before the background is swapped. Both read the same city entry,
        // city[(int)cityType].
        SetInformationItems(_sectionLevel, _dataLevelUp, _level);
        SetImageBackGround(_sectionLevel, _dataLevelUp);
    }

    /// <summary>
    /// Section overload. The city index is the numeric value of cityType, so a cityType whose value
    /// is 2 reads city[2] for every row below.
    /// </summary>
    public void SetInformationItems(MetaLevels.SectionLevels _sectionLevel,
                                    Dataset_LevelUp _dataLevelUp,
                                    MetaLevels.SectionLevels.Level _level)
    {
        // All rows are hidden first. A row whose IsExist flag is false for this city is then
        // skipped, so it cannot keep showing a previous city's state.
        DeActiveAllItems();

        // Each block passes the facility's level data, the city's current level index and
        // Infos.Length, so the row knows both where it is and how many levels exist.
        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistGate)
        {
            numberGate.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].Gates,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].indexGate,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].Gates.Infos.Length);
        }

        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistCheckTrunk)
        {
            checkTrunkSoldier.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].CheckTrunkSoldier,
                                                        _dataLevelUp.city[(int)_sectionLevel.cityType].indexCheckTrunk,
                                                        _dataLevelUp.city[(int)_sectionLevel.cityType].CheckTrunkSoldier.Infos.Length);
        }

        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistInquirySoldier)
        {
            inquireSoldier.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].InquirySoldier,
                                                    _dataLevelUp.city[(int)_sectionLevel.cityType].indexInquirySoldier,
                                                    _dataLevelUp.city[(int)_sectionLevel.cityType].InquirySoldier.Infos.Length);
        }

        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistGateSoldier)
        {
            gateSoldier.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].GateSoldier,
                                                        _dataLevelUp.city[(int)_sectionLevel.cityType].indexGateSoldier,
                                                        _dataLevelUp.city[(int)_sectionLevel.cityType].GateSoldier.Infos.Length);
        }

        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistPenalty)
        {
            penalty.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].Penalty,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].indexPenalty,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].Penalty.Infos.Length);
        }

        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistPoliceStation)
        {
            policeStation.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].policeStation,
                                                        _dataLevelUp.city[(int)_sectionLevel.cityType].indexPoliceStation,
                                                        _dataLevelUp.city[(int)_sectionLevel.cityType].policeStation.Infos.Length);
        }

        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistPoliceCar)
        {
            policeCar.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].policeCar,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].indexPoliceCar,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].policeCar.Infos.Length);
        }

        if (_dataLevelUp.city[(int)_sectionLevel.cityType].IsExistDog)
        {
            dog.SetDataItem(_dataLevelUp.city[(int)_sectionLevel.cityType].dog,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].indexDog,
                                                _dataLevelUp.city[(int)_sectionLevel.cityType].dog.Infos.Length);
        }
    }

    /// <summary>
    /// Same row filling as the section overload, but the city is given as a plain index.
    /// SetInfoPanelInfoItem calls it when no section level is set.
    /// </summary>
    public void SetInformationItems(int _indexCity,
                                   Dataset_LevelUp _dataLevelUp,
                                   MetaLevels.SectionLevels.Level _level)
    {
        // Hiding first works the same way here: only facilities whose IsExist flag is true for
        // city[_indexCity] are filled again.
        DeActiveAllItems();

        if (_dataLevelUp.city[_indexCity].IsExistGate)
        {
            numberGate.SetDataItem(_dataLevelUp.city[_indexCity].Gates,
                                                _dataLevelUp.city[_indexCity].indexGate,
                                                _dataLevelUp.city[_indexCity].Gates.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistCheckTrunk)
        {
            checkTrunkSoldier.SetDataItem(_dataLevelUp.city[_indexCity].CheckTrunkSoldier,
                                                        _dataLevelUp.city[_indexCity].indexCheckTrunk,
                                                        _dataLevelUp.city[_indexCity].CheckTrunkSoldier.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistInquirySoldier)
        {
            inquireSoldier.SetDataItem(_dataLevelUp.city[_indexCity].InquirySoldier,
                                                    _dataLevelUp.city[_indexCity].indexInquirySoldier,
                                                    _dataLevelUp.city[_indexCity].InquirySoldier.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistGateSoldier)
        {
            gateSoldier.SetDataItem(_dataLevelUp.city[_indexCity].GateSoldier,
                                                        _dataLevelUp.city[_indexCity].indexGateSoldier,
                                                        _dataLevelUp.city[_indexCity].GateSoldier.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistPenalty)
        {
            penalty.SetDataItem(_dataLevelUp.city[_indexCity].Penalty,
                                                _dataLevelUp.city[_indexCity].indexPenalty,
                                                _dataLevelUp.city[_indexCity].Penalty.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistPoliceStation)
        {
            policeStation.SetDataItem(_dataLevelUp.city[_indexCity].policeStation,
                                                        _dataLevelUp.city[_indexCity].indexPoliceStation,
                                                        _dataLevelUp.city[_indexCity].policeStation.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistPoliceCar)
        {
            policeCar.SetDataItem(_dataLevelUp.city[_indexCity].policeCar,
                                                _dataLevelUp.city[_indexCity].indexPoliceCar,
                                                _dataLevelUp.city[_indexCity].policeCar.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistDog)
        {
            dog.SetDataItem(_dataLevelUp.city[_indexCity].dog,
                                                _dataLevelUp.city[_indexCity].indexDog,
                                                _dataLevelUp.city[_indexCity].dog.Infos.Length);
        }
    }

    #region OnClickLow
    /// <summary>
    /// Lowering takes the city from indexCity, decrements its gate level, and clamps at
    /// zero: 3 becomes 2, and 0 becomes -1 and then 0. No currency changes hands, and the rows are
    /// not redrawn here.
    /// </summary>
    public void OnClickLowNumberGate()
    {
        dataset_LevelUp.city[indexCity].indexGate--;

        // The test uses <= so a level already pushed below zero is also brought back to 0, not
        // only the step from 0 to -1.
        if (dataset_LevelUp.city[indexCity].indexGate <= 0)
        {
            dataset_LevelUp.city[indexCity].indexGate = 0;
        }
    }

    /// <summary>
    /// Same decrement-and-clamp as OnClickLowNumberGate, applied to indexCheckTrunk. For example, a
    /// level of 1 becomes 0 and stays 0 on further clicks.
    /// </summary>
    public void OnClickLowCheckTrunkSoldier()
    {
        dataset_LevelUp.city[indexCity].indexCheckTrunk--;

        if (dataset_LevelUp.city[indexCity].indexCheckTrunk <= 0)
        {
            dataset_LevelUp.city[indexCity].indexCheckTrunk = 0;
        }
    }

    /// <summary>
    /// Decrement-and-clamp for indexInquirySoldier, keeping it at zero or above.
    /// </summary>
    public void OnClickLowInquireSoldier()
    {
        dataset_LevelUp.city[indexCity].indexInquirySoldier--;

        if (dataset_LevelUp.city[indexCity].indexInquirySoldier <= 0)
        {
            dataset_LevelUp.city[indexCity].indexInquirySoldier = 0;
        }
    }

    /// <summary>
    /// Decrement-and-clamp for indexGateSoldier, keeping it at zero or above.
    /// </summary>
    public void OnClickLowGateSoldier()
    {
        dataset_LevelUp.city[indexCity].indexGateSoldier--;

        if (dataset_LevelUp.city[indexCity].indexGateSoldier <= 0)
        {
            dataset_LevelUp.city[indexCity].indexGateSoldier = 0;
        }
    }

    /// <summary>
    /// Decrement-and-clamp for indexPenalty, keeping it at zero or above.
    /// </summary>
    public void OnClickLowPenalty()
    {
        dataset_LevelUp.city[indexCity].indexPenalty--;

        if (dataset_LevelUp.city[indexCity].indexPenalty <= 0)
        {
            dataset_LevelUp.city[indexCity].indexPenalty = 0;
        }
    }

    /// <summary>
    /// Decrement-and-clamp for indexPoliceStation, keeping it at zero or above.
    /// </summary>
    public void OnClickLowPoliceStation()
    {
        dataset_LevelUp.city[indexCity].indexPoliceStation--;

        if (dataset_LevelUp.city[indexCity].indexPoliceStation <= 0)
        {
            dataset_LevelUp.city[indexCity].indexPoliceStation = 0;
        }
    }

    /// <summary>
    /// Decrement-and-clamp for indexPoliceCar, keeping it at zero or above.
    /// </summary>
    public void OnClickLowPoliceCar()
    {
        dataset_LevelUp.city[indexCity].indexPoliceCar--;

        if (dataset_LevelUp.city[indexCity].indexPoliceCar <= 0)
        {
            dataset_LevelUp.city[indexCity].indexPoliceCar = 0;
        }
    }

    /// <summary>
    /// Decrement-and-clamp for indexDog, keeping it at zero or above.
    /// </summary>
    public void OnClickLowDog()
    {
        dataset_LevelUp.city[indexCity].indexDog--;

        if (dataset_LevelUp.city[indexCity].indexDog <= 0)
        {
            dataset_LevelUp.city[indexCity].indexDog = 0;
        }
    }
    #endregion

    #region OnClickAdd
    #region NumerGate
    /// <summary>
    /// This handler does not buy directly. It picks the city, reads the current gate level, and
    /// gives the info panel a callback; the charge and the level raise happen only when that
    /// callback runs.
    /// </summary>
    public void OnClickAddNumberGate(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        // City choice: sectionLevel's cityType when a section level is set, otherwise the index
        // stored by OnClickUpgradeStation.
        int _indexcity = 0;

        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }

        // _index is a local captured by the lambda below. Increments made inside the callback
        // therefore persist, and a later run of the same callback starts from the raised level.
        int _index = dataset_LevelUp.city[_indexcity].indexGate;

        // SetInfoPanelInfoItem shows the panel and redraws every row before the player can press
        // buy.
        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            // _buy is decided afresh on each press. Costs are checked only below the top level.
            // With Infos.Length 4, levels 0 to 2 pay. Level 3 starts with _buy false, so nothing
            // is charged or raised.
            bool _buy = _index < dataset_LevelUp.city[_indexcity].Gates.Infos.Length - 1;
            if (_buy)
            {
                // Walks the cost list for level _index from its last entry to its first, until an
                // entry is short. Each entry is a CurrencyNeeded that CheckCount tests; nothing is
                // deducted here.
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        // For an entry the player cannot cover, the level raise is moved into the
                        // callback handed to a_DonotEnoughCoin subscribers, which charge for it. That
                        // callback repeats the raise below: increment, clamp, then BuyAItemUpgrade.
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            // The captured _index and the stored indexGate rise together, so the
                            // panel and the dataset refer to the same level.
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexGate++;
                            if (dataset_LevelUp.city[_indexcity].indexGate > dataset_LevelUp.city[_indexcity].Gates.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexGate = dataset_LevelUp.city[_indexcity].Gates.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });
                        // The first entry that could not be covered ends the walk, so a press hands
                        // out one such callback; it stops the immediate raise below, and control
                        // goes to CanNotBuyItem instead.
                        _buy = false;
                    }
                }
            }

            // Example: indexGate is 1, Infos.Length is 4, and every entry is affordable. All the
            // entries are spent together, _index and indexGate become 2, and
            // BuyAItemUpgrade(_dataUpGrade, 2) shows the panel for level 2 with this same callback,
            // which reads Infos[2] on its next run.
            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexGate++;

                // The clamp keeps indexGate at most Infos.Length - 1.
                if (dataset_LevelUp.city[_indexcity].indexGate > dataset_LevelUp.city[_indexcity].Gates.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexGate = dataset_LevelUp.city[_indexcity].Gates.Infos.Length - 1;
                }
                // BuyAItemUpgrade redraws the panel and rows, then raises a_UpgradeItem.
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                // Reached at the top level, or when a cost entry was short; then any raise is
                // left to the a_DonotEnoughCoin callback.
                CanNotBuyItem();
            }
        });
    }
    #endregion

    #region CheckTrunSolider
    /// <summary>
    /// Same flow as OnClickAddNumberGate, applied to indexCheckTrunk and the CheckTrunkSoldier
    /// levels of the chosen city.
    /// </summary>
    public void OnClickAddCheckTrunkSoldier(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        int _indexcity = 0;
        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }

        // The current trunk-check level, captured so the buy callback can advance it across
        // repeated presses on the panel.
        int _index = dataset_LevelUp.city[_indexcity].indexCheckTrunk;
        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            // With a single level (Infos.Length 1) the test 0 < 0 fails, so _buy is false and
            // nothing is charged or raised.
            bool _buy = _index < dataset_LevelUp.city[_indexcity].CheckTrunkSoldier.Infos.Length - 1;
            if (_buy)
            {
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        // The deferred raise for a short currency advances indexCheckTrunk and
                        // then refreshes, just like the branch at 463.
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexCheckTrunk++;
                            if (dataset_LevelUp.city[_indexcity].indexCheckTrunk > dataset_LevelUp.city[_indexcity].CheckTrunkSoldier.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexCheckTrunk = dataset_LevelUp.city[_indexcity].CheckTrunkSoldier.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });
                        _buy = false;
                    }
                }
            }

            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexCheckTrunk++;

                if (dataset_LevelUp.city[_indexcity].indexCheckTrunk > dataset_LevelUp.city[_indexcity].CheckTrunkSoldier.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexCheckTrunk = dataset_LevelUp.city[_indexcity].CheckTrunkSoldier.Infos.Length - 1;
                }
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                CanNotBuyItem();
            }
        });
    }
    #endregion

    #region CheckSolider
    /// <summary>
    /// Same flow as OnClickAddNumberGate, applied to indexInquirySoldier and the InquirySoldier
    /// levels.
    /// </summary>
    public void OnClickAddInquireSoldier(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        int _indexcity = 0;

        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }

        int _index = dataset_LevelUp.city[_indexcity].indexInquirySoldier;
        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            // The bound comes from the city's InquirySoldier levels, while the costs come from the
            // passed _dataUpGrade at the same _index.
            bool _buy = _index < dataset_LevelUp.city[_indexcity].InquirySoldier.Infos.Length - 1;
            if (_buy)
            {
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexInquirySoldier++;
                            if (dataset_LevelUp.city[_indexcity].indexInquirySoldier > dataset_LevelUp.city[_indexcity].InquirySoldier.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexInquirySoldier = dataset_LevelUp.city[_indexcity].InquirySoldier.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });
                        _buy = false;
                    }
                }
            }

            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexInquirySoldier++;

                if (dataset_LevelUp.city[_indexcity].indexInquirySoldier > dataset_LevelUp.city[_indexcity].InquirySoldier.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexInquirySoldier = dataset_LevelUp.city[_indexcity].InquirySoldier.Infos.Length - 1;
                }
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                CanNotBuyItem();
            }
        });
    }
    #endregion

    #region SoliderGate
    /// <summary>
    /// Same flow as OnClickAddNumberGate, applied to indexGateSoldier and the GateSoldier levels.
    /// </summary>
    public void OnClickAddGateSoldier(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        int _indexcity = 0;
        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }

        int _index = dataset_LevelUp.city[_indexcity].indexGateSoldier;
        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            bool _buy = _index < dataset_LevelUp.city[_indexcity].GateSoldier.Infos.Length - 1;
            if (_buy)
            {
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexGateSoldier++;
                            if (dataset_LevelUp.city[_indexcity].indexGateSoldier > dataset_LevelUp.city[_indexcity].GateSoldier.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexGateSoldier = dataset_LevelUp.city[_indexcity].GateSoldier.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });
                        _buy = false;
                    }
                }
            }

            // Example: indexGateSoldier is 2 and GateSoldier.Infos.Length is 3. _buy starts
            // false, so no cost is checked and indexGateSoldier stays 2.
            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexGateSoldier++;
                if (dataset_LevelUp.city[_indexcity].indexGateSoldier > dataset_LevelUp.city[_indexcity].GateSoldier.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexGateSoldier = dataset_LevelUp.city[_indexcity].GateSoldier.Infos.Length - 1;
                }
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                CanNotBuyItem();
            }
        });
    }
    #endregion

    #region Penalty
    /// <summary>
    /// Same flow as OnClickAddNumberGate, applied to indexPenalty and the Penalty levels.
    /// </summary>
    public void OnClickAddPenalty(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        int _indexcity = 0;
        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }


        int _index = dataset_LevelUp.city[_indexcity].indexPenalty;
        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            bool _buy = _index < dataset_LevelUp.city[_indexcity].Penalty.Infos.Length - 1;
            if (_buy)
            {
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        // The callback is built for the first short entry only, and it raises
                        // indexPenalty by one step when run.
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexPenalty++;
                            if (dataset_LevelUp.city[_indexcity].indexPenalty > dataset_LevelUp.city[_indexcity].Penalty.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexPenalty = dataset_LevelUp.city[_indexcity].Penalty.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });
                        _buy = false;
                    }
                }
            }

            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexPenalty++;
                if (dataset_LevelUp.city[_indexcity].indexPenalty > dataset_LevelUp.city[_indexcity].Penalty.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexPenalty = dataset_LevelUp.city[_indexcity].Penalty.Infos.Length - 1;
                }
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                CanNotBuyItem();
            }
        });
    }
    #endregion

    #region Police
    /// <summary>
    /// Same flow as OnClickAddNumberGate, applied to indexPoliceStation and the policeStation
    /// levels.
    /// </summary>
    public void OnClickAddPoliceStation(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        int _indexcity = 0;
        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }


        int _index = dataset_LevelUp.city[_indexcity].indexPoliceStation;

        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            bool _buy = _index < dataset_LevelUp.city[_indexcity].policeStation.Infos.Length - 1;
            if (_buy)
            {
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexPoliceStation++;
                            if (dataset_LevelUp.city[_indexcity].indexPoliceStation > dataset_LevelUp.city[_indexcity].policeStation.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexPoliceStation = dataset_LevelUp.city[_indexcity].policeStation.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });
                        _buy = false;
                    }
                }
            }

            // On success the city's station level rises one step, and the panel moves on to the
            // next level's details.
            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexPoliceStation++;
                if (dataset_LevelUp.city[_indexcity].indexPoliceStation > dataset_LevelUp.city[_indexcity].policeStation.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexPoliceStation = dataset_LevelUp.city[_indexcity].policeStation.Infos.Length - 1;
                }
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                CanNotBuyItem();
            }
        });
    }

    /// <summary>
    /// Same flow as OnClickAddNumberGate, applied to indexPoliceCar and the policeCar levels.
    /// </summary>
    public void OnClickAddPoliceCar(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        int _indexcity = 0;
        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }


        int _index = dataset_LevelUp.city[_indexcity].indexPoliceCar;

        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            bool _buy = _index < dataset_LevelUp.city[_indexcity].policeCar.Infos.Length - 1;
            if (_buy)
            {
                // The police-car costs are only checked inside the loop; they are deducted
                // together below, once all of them are covered.
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexPoliceCar++;
                            if (dataset_LevelUp.city[_indexcity].indexPoliceCar > dataset_LevelUp.city[_indexcity].policeCar.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexPoliceCar = dataset_LevelUp.city[_indexcity].policeCar.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });

                        _buy = false;
                    }
                }
            }

            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexPoliceCar++;
                if (dataset_LevelUp.city[_indexcity].indexPoliceCar > dataset_LevelUp.city[_indexcity].policeCar.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexPoliceCar = dataset_LevelUp.city[_indexcity].policeCar.Infos.Length - 1;
                }
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                CanNotBuyItem();
            }
        });
    }
    #endregion
    #region Dog
    /// <summary>
    /// Same flow as OnClickAddNumberGate, applied to indexDog and the dog levels.
    /// </summary>
    public void OnClickAddDog(Dataset_LevelUp.DataUpGrade _dataUpGrade)
    {
        int _indexcity = 0;

        if (sectionLevel != null)
        {
            _indexcity = (int)sectionLevel.cityType;
        }
        else
        {
            _indexcity = indexCity;
        }

        int _index = dataset_LevelUp.city[_indexcity].indexDog;

        SetInfoPanelInfoItem(_dataUpGrade, _index, () =>
        {
            bool _buy = _index < dataset_LevelUp.city[_indexcity].dog.Infos.Length - 1;
            if (_buy)
            {
                for (int i = _dataUpGrade.Infos[_index].currencies.Count - 1; i >= 0 && _buy; i--)
                {
                    if (!CurrencyManager.Instance.CheckCount(_dataUpGrade.Infos[_index].currencies[i], true))
                    {
                        DonotEnoughCoin(_dataUpGrade.Infos[_index].currencies[i], () =>
                        {
                            _index++;
                            dataset_LevelUp.city[_indexcity].indexDog++;
                            if (dataset_LevelUp.city[_indexcity].indexDog > dataset_LevelUp.city[_indexcity].dog.Infos.Length - 1)
                            {
                                dataset_LevelUp.city[_indexcity].indexDog = dataset_LevelUp.city[_indexcity].dog.Infos.Length - 1;
                            }
                            BuyAItemUpgrade(_dataUpGrade, _index);
                        });

                        _buy = false;
                    }
                }
            }

            // When every entry was covered below the top level, the costs are spent, the dog
            // level advances and the panel shows the next level.
            if (_buy)
            {
                CurrencyManager.Instance.UseCurrency(_dataUpGrade.Infos[_index].currencies.ToArray());
                _index++;
                dataset_LevelUp.city[_indexcity].indexDog++;
                if (dataset_LevelUp.city[_indexcity].indexDog > dataset_LevelUp.city[_indexcity].dog.Infos.Length - 1)
                {
                    dataset_LevelUp.city[_indexcity].indexDog = dataset_LevelUp.city[_indexcity].dog.Infos.Length - 1;
                }
                BuyAItemUpgrade(_dataUpGrade, _index);
            }
            else
            {
                CanNotBuyItem();
            }
        });

    }
    #endregion
    #endregion

    /// <summary>
    /// Không thể mua item do không đủ tiền
    /// </summary>
    public void CanNotBuyItem()
    {
    }

    /// <summary>
    /// Redraws first, so a_UpgradeItem subscribers run after the panel and every row already show
    /// the new level.
    /// </summary>
    public void BuyAItemUpgrade(Dataset_LevelUp.DataUpGrade _dataItem, int _index)
    {
        SetInfoAfterBuy(_dataItem, _index);
        if (a_UpgradeItem != null)
            a_UpgradeItem();
    }

    /// <summary>
    /// Subscribers are notified while the screen is still active; then it hides. No dataset value
    /// changes here.
    /// </summary>
    public void OnClickButtonExit()
    {
        if (a_OnClickButtonExit != null)
            a_OnClickButtonExit();
        SetActive(false);
    }

    /// <summary>
    /// Shows the panel for _index and remembers the callback in a_ClickBuy. Then it redraws every
    /// row from the current dataset, choosing the city by the same rule as the handlers:
    /// sectionLevel first, otherwise indexCity.
    /// </summary>
    public void SetInfoPanelInfoItem(Dataset_LevelUp.DataUpGrade _dataItem, int _index, System.Action _a_clickBuy)
    {
        panelInfoItem.SetInformation(_dataItem, _index, _a_clickBuy);
        // Kept so that SetInfoAfterBuy can show the panel again with the same callback after a
        // purchase.
        a_ClickBuy = _a_clickBuy;

        if (sectionLevel != null)
        {
            // Redrawing all rows here picks up any level index that changed since the rows were
            // last drawn.
            SetInformationItems(sectionLevel, dataset_LevelUp, level);
        }
        else
        {
            SetInformationItems(indexCity, dataset_LevelUp, level);
        }

    }

    /// <summary>
    /// Re-shows the panel at the new _index with the stored callback. Because that callback still
    /// captures the add click's variables, the next press on the panel continues from the raised
    /// level.
    /// </summary>
    public void SetInfoAfterBuy(Dataset_LevelUp.DataUpGrade _dataItem, int _index)
    {
        SetInfoPanelInfoItem(_dataItem, _index, a_ClickBuy);
    }

    /// <summary>
    /// Buy callback from the most recent add click. Each add click replaces it, and SetInfoAfterBuy
    /// reads it.
    /// </summary>
    private System.Action a_ClickBuy;

    #region Background

    /// <summary>
    /// Set thông tin background
    /// </summary>
    public void SetImageBackGround(MetaLevels.SectionLevels _sectionLevel, Dataset_LevelUp _dataUpGrade)
    {
        // Background for the section path, indexed by the numeric value of cityType, like the
        // rows.
        imageBack.sprite = _dataUpGrade.city[(int)_sectionLevel.cityType].spriteBack;
    }
    #endregion

    /// <summary>
    /// Nâng cấp trạm gác
    /// </summary>
    public void OnClickUpgradeStation(int _indexCity,Dataset_LevelUp _dataLevelUp)
    {
        // Stores the index and dataset and clears sectionLevel, so handlers and refreshes use
        // _indexCity even if SetInformationLevel ran earlier.
        indexCity = _indexCity;
        sectionLevel = null;
        dataset_LevelUp = _dataLevelUp;

        // Uses the two-argument overload, which fills rows exactly like the other overloads but
        // takes no Level.
        SetInformationItems(_indexCity, _dataLevelUp);
        SetImageBackGround(_indexCity, _dataLevelUp);
    }


    /// <summary>
    /// Two-argument form of the plain-index row fill. It hides all rows, then fills each facility
    /// whose IsExist flag is true for city[_indexCity].
    /// </summary>
    public void SetInformationItems(int _indexCity,
                                  Dataset_LevelUp _dataLevelUp)
    {
        // Hiding first keeps rows from a previously shown city hidden when this city lacks that
        // facility.
        DeActiveAllItems();

        if (_dataLevelUp.city[_indexCity].IsExistGate)
        {
            numberGate.SetDataItem(_dataLevelUp.city[_indexCity].Gates,
                                                _dataLevelUp.city[_indexCity].indexGate,
                                                _dataLevelUp.city[_indexCity].Gates.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistCheckTrunk)
        {
            checkTrunkSoldier.SetDataItem(_dataLevelUp.city[_indexCity].CheckTrunkSoldier,
                                                        _dataLevelUp.city[_indexCity].indexCheckTrunk,
                                                        _dataLevelUp.city[_indexCity].CheckTrunkSoldier.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistInquirySoldier)
        {
            inquireSoldier.SetDataItem(_dataLevelUp.city[_indexCity].InquirySoldier,
                                                    _dataLevelUp.city[_indexCity].indexInquirySoldier,
                                                    _dataLevelUp.city[_indexCity].InquirySoldier.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistGateSoldier)
        {
            gateSoldier.SetDataItem(_dataLevelUp.city[_indexCity].GateSoldier,
                                                        _dataLevelUp.city[_indexCity].indexGateSoldier,
                                                        _dataLevelUp.city[_indexCity].GateSoldier.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistPenalty)
        {
            penalty.SetDataItem(_dataLevelUp.city[_indexCity].Penalty,
                                                _dataLevelUp.city[_indexCity].indexPenalty,
                                                _dataLevelUp.city[_indexCity].Penalty.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistPoliceStation)
        {
            policeStation.SetDataItem(_dataLevelUp.city[_indexCity].policeStation,
                                                        _dataLevelUp.city[_indexCity].indexPoliceStation,
                                                        _dataLevelUp.city[_indexCity].policeStation.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistPoliceCar)
        {
            policeCar.SetDataItem(_dataLevelUp.city[_indexCity].policeCar,
                                                _dataLevelUp.city[_indexCity].indexPoliceCar,
                                                _dataLevelUp.city[_indexCity].policeCar.Infos.Length);
        }

        if (_dataLevelUp.city[_indexCity].IsExistDog)
        {
            dog.SetDataItem(_dataLevelUp.city[_indexCity].dog,
                                                _dataLevelUp.city[_indexCity].indexDog,
                                                _dataLevelUp.city[_indexCity].dog.Infos.Length);
        }
    }

    /// <summary>
    /// Background for the plain-index path: the sprite comes from city[_indexCity].spriteBack.
    /// </summary>
    public void SetImageBackGround(int _indexCity, Dataset_LevelUp _dataUpGrade)
    {
        imageBack.sprite = _dataUpGrade.city[_indexCity].spriteBack;
    }




    /// <summary>
    /// Không đủ coin
    /// </summary>
    public void DonotEnoughCoin(CurrencyManager.CurrencyNeeded _currencyNeed, System.Action _a_BuyItem)
    {
        // With no subscriber, the shortfall is not reported and the deferred raise callback is
        // never run.
        if (a_DonotEnoughCoin != null)
            a_DonotEnoughCoin(_currencyNeed, _a_BuyItem);
    }

    /// <summary>
    /// Hides every row. Each SetInformationItems overload calls this before showing only the
    /// facilities the chosen city has.
    /// </summary>
    public void DeActiveAllItems()
    {
        numberGate.SetActive(false);
        checkTrunkSoldier.SetActive(false);
        inquireSoldier.SetActive(false);
        gateSoldier.SetActive(false);
        penalty.SetActive(false);
        policeStation.SetActive(false);
        policeCar.SetActive(false);
        dog.SetActive(false);
    }
}

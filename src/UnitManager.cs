/*
 * Runs the vehicles of a level from one fixed pool of Unit objects. LoadingBeforeLoadGame builds
 * the pool and wires each unit's events to the handlers here. LoadingBeforeLoadLevel copies the
 * level's unit data into working lists, and StartGame begins the spawn loop. CheckActiveUnit draws
 * the next unit data, using GetDataUnit for the default, special, pool or extra lists. It then
 * starts ActiveUnit, which dresses an idle pooled unit and waits before checking again. Leaving,
 * crossing and escaping go through LeaveCar, which frees the place, counts goals, clears the unit
 * from the shared tracking lists and returns its sprite for reuse.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System;

public class UnitManager : MonoBehaviour
{
    #region info
    /// <summary>
    /// Per-vehicle settings built by SetDataUnit and handed to Unit.SetInformationUnit. ActiveUnit
    /// also uses timeActive as the delay before it tries to spawn the next vehicle.
    /// </summary>
    public struct InformationUnit
    {
        public float timeActive;
        public float timeArriveToPlace;
        public float crossSpeed;
        public int levelEscape;
        public bool EscapeOnDetect;
        public float EscapeSpeed;
        public float ProblemSpeed;
        public float timeAddPatience;
        public float patience;
        public float pointAngry;
        public float ratioCoin_UpGradePenalty;

    }
    #endregion

    #region

    /// <summary>
    /// Set in Awake. If Instance is read before Awake has run, it is filled by a scene search
    /// instead.
    /// </summary>
    private static UnitManager _refrence;
    /// <summary>
    /// Prefab cloned by MakePrefabs; it must carry a Unit component, because the pool list stores
    /// the result of GetComponent.
    /// </summary>
    [SerializeField] private GameObject m_objPool;
    /// <summary>
    /// Number of pooled units. Every loop over units uses this as its bound, so it must not exceed
    /// the size of the list that MakePrefabs built.
    /// </summary>
    [SerializeField] private int m_lengthPool;
    private List<GameObject> objPools;
    private List<Unit> units;
    [SerializeField] private List<Unit> allCars = new List<Unit>();
    [SerializeField] private DataTypeVehicle dataTypeVehicle;

    /// <summary>
    /// Sprite lists act as a supply. RandomSpriteVehicle removes a sprite when a vehicle takes it,
    /// and AddListTypeVehicle puts it back when that vehicle leaves. A sprite in use therefore
    /// cannot be chosen for a second vehicle from the same list.
    /// </summary>
    [SerializeField] private List<DataSpriteVehicle> list_VipVehicle = new List<DataSpriteVehicle>();
    [SerializeField] private List<DataSpriteVehicle> list_VipVehicle_TwoDoors = new List<DataSpriteVehicle>();
    [SerializeField] private List<DataSpriteVehicle> list_VipVehicle_FourDoors = new List<DataSpriteVehicle>();

    [SerializeField] private List<DataSpriteVehicle> list_NormalVehicle = new List<DataSpriteVehicle>();
    [SerializeField] private List<DataSpriteVehicle> list_NormalVehicle_TwoDoors = new List<DataSpriteVehicle>();
    [SerializeField] private List<DataSpriteVehicle> list_NormalVehicle_FourDoors = new List<DataSpriteVehicle>();

    /// <summary>
    /// Spawn point handed to each unit. EndPatienceUnit also uses its x as the exit target for
    /// vehicles that run out of patience.
    /// </summary>
    [SerializeField] private Vector3 PosSpawnCars;
    /// <summary>
    /// Exit target for escape and cross; its y is always replaced with the y of the vehicle's own
    /// place.
    /// </summary>
    [SerializeField] private Vector3 posTargetEndCar;
    /// <summary>
    /// Every activated unit is added here; nothing in this class removes entries.
    /// </summary>
    private List<Unit> list_AvailableUnitsInLevel = new List<Unit>(); //List of all car's in Level
    /// <summary>
    /// Filled by the first activation callback in ActiveUnit and emptied per unit in LeaveCar. The
    /// patience power-ups and the robot mode work on this list.
    /// </summary>
    private List<Unit> list_ActiveUnits = new List<Unit>();//List of active car's in Level
    /// <summary>
    /// Accepted vehicles waiting to cross, in order of acceptance. CrossVehicles always takes the
    /// head. The gate soldier's mark is turned off whenever a removal leaves it empty.
    /// </summary>
    public List<Unit> list_AcceptedVehicle = new List<Unit>();
    /// <summary>
    /// Units that have arrived and still have points to check. A unit leaves this list on
    /// CheckAllPointUnit, on robot selection or on leaving.
    /// </summary>
    public List<Unit> list_UnitReadyForCheck = new List<Unit>();
    /// <summary>
    /// Units that have arrived and not yet left. FindImpatientVehicle searches only this list.
    /// </summary>
    public List<Unit> list_UnitStayInInspection = new List<Unit>();
    /// <summary>
    /// Units marked by MisDiagnosis. LeaveCar removes one entry for the unit and skips its pass and
    /// consent goals.
    /// </summary>
    public List<Unit> listUnitsMistakeToDiagnosis = new List<Unit>();


    [Header("AfterGetLevelData")]
    [SerializeField] private float timeEmptyEscapeVehicle;

    /// <summary>
    /// Random colour source for vehicles without a custom colour; it must not be empty when such a
    /// vehicle spawns.
    /// </summary>
    public DataSet_TypeColor[] colors;
    /// <summary>
    /// Latest escaped unit together with its two flags; PoliceManager and the ReturnEscapeCar
    /// accessors read them.
    /// </summary>
    private Unit escapeVehicle;
    private bool isCorruptedUnitEscape;
    private bool isRedSituationUnitEscape;

    /// <summary>
    /// Working copies of the level's unit lists. Draws remove entries from these copies, while the
    /// level's own lists keep their contents.
    /// </summary>
    public List<Dataset_Unit> dataUnitPools;
    public List<Dataset_Unit> dataDefultUnits;//Default Car
    public List<Dataset_Unit> dataExtraUnits;
    public List<Dataset_SpecialUnit> dataSpecialUnits;//Special Car
    [SerializeField] private PowerUpManager powerUpManager;

    /// <summary>
    /// Last result of FindImpatientVehicle; null when no unit is waiting in inspection.
    /// </summary>
    private Unit ImpatientVehicle;
    #endregion

    #region Properties
    public static UnitManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<UnitManager>();
            }
            return _refrence;
        }
    }
    #endregion

    #region actions
    public event Action<Unit> a_ActiveDefultUnit;
    public event Action<Unit> a_ActiveSpecialUnit;
    public event Action a_escapeUnit;
    public event Action a_activeUnit;

    public event Action a_CallWhenEndDefultUnits;
    public event Action a_CallWhenEndDataUnits;
    #endregion


    /// <summary>
    /// Shorthands that read each manager's singleton again on every access.
    /// </summary>
    private NecessaryInfo necessaryInfo => NecessaryInfo.Instance;
    private PlaceManager placeManager => PlaceManager.Instance;
    private EventManager eventManager => EventManager.Instance;

    private Dataset_Level dataset_Level;
    private DataCity nowDataCity;
    private MetaLevels.SectionLevels nowSectionLevel;
    private MetaLevels.SectionLevels.Level nowLevel;

    /// <summary>
    /// Copied from the level. When true, GetDataSetUnitPool prefers pool entries whose objective
    /// count helps reach mainMinObjectCountForKeep.
    /// </summary>
    private bool keepUnitsAboveMin;
    private int mainMinObjectCountForKeep;

    #region Event

    /// <summary>
    /// Claims the singleton early, so Instance does not need a scene search.
    /// </summary>
    private void Awake()
    {
        _refrence = this;
    }



    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
        }
    }
    #endregion

    #region LimitedTimePowerUp

    /// <summary>
    /// While the seller power-up runs, this counts its remaining time down in fixed steps. At zero
    /// it restarts patience on every active unit and turns the power-up off.
    /// </summary>
    private void FixedUpdate()
    {
        if (activePowerUpSeller)
        {
            timeCash -= Time.fixedDeltaTime;
            if (timeCash <= 0)
            {
                ContinuePatienceVehicles();
            }
        }
    }

    #endregion

    #region LoadingManagerFunctions
    /// <summary>
    /// Must run first, because it creates the pool that every later loading call loops over. Each
    /// handler subscribed here has a matching unsubscribe in LoadingBeforeEndGame. Keep the two
    /// lists in step, or handlers will stay attached to pooled units.
    /// </summary>
    public void LoadingBeforeLoadGame()
    {
        MakePrefabs();
        for (int i = 0; i < m_lengthPool; i++)
        {
            units[i].a_onClickDown += OnClickDownCar;
            units[i].a_onClickUp += OnClickUpCar;
            units[i].a_accept += AcceptVehicle;
            units[i].a_escape += EscapeUnit;
            units[i].a_ReportIsProblem += ReportProblemInVehicle;
            units[i].a_ReportNoProblemInPoint += ReportNoProblemInVehicle;
            units[i].a_Misdiagnosis += MisDiagnosis;
            units[i].a_Correctdiagnosis += DonotMisDiagnosis;
            units[i].a_ReportRedSituation += ReportRedSituationInVehicle;
            units[i].a_EndPatience += EndPatienceUnit;
            units[i].a_Angry += AngryUnit;
            units[i].a_CheckAllPoint += CheckAllPointUnit;
            units[i].LoadingBeforeStartGame();

        }

        // Drops any pending leave callback so an earlier session's delegate is never invoked
        // later.
        a_ActionEndLeaveCar = null;

        // Forwards EventManager's point-click handlers to every pooled unit; passing true
        // subscribes them.
        SetOnClickDown_PointsVehicles(true,
            eventManager.ClickDown_PointPlaque,
            eventManager.ClickDown_PointDriver,
            eventManager.ClickDown_PointBackSeat,
            eventManager.ClickDown_PointTrunk,
            eventManager.ClickDown_PointInquire,
            eventManager.ClickDown_PointDog);
        SetOnClickUp_PointsVehicles(true,
            eventManager.ClickUp_PointPlaque,
            eventManager.ClickUp_PointDriver,
            eventManager.ClickUp_PointBackSeat,
            eventManager.ClickUp_PointTrunk,
            eventManager.ClickUp_PointInquire,
            eventManager.ClickUp_PointDog);
        // A new game starts in normal mode, so GetDataUnit reads the default, special and pool
        // lists before any extra list.
        SetUseExtraUnit(false);


    }

    public void LoadingBeforeLoadCity()
    {

    }

    public void LoadingBeforeStartGame1()
    {

    }

    /// <summary>
    /// Resets round state before play. It rebuilds the sprite supplies from dataTypeVehicle, clears
    /// the escape record and the impatient cache, and drops the default-unit flag.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        keepUnitsAboveMin = false;
        allCars.Clear();
        AddListNormalVehicle();
        AddListVipVehicle();
        // Clears the escape fields through the coroutine's null path, which also passes the null
        // to PoliceManager.
        DoNullEscapeVehicle();
        ImpatientVehicle = null;
        isActiveDefultUnitPool = false;
        // Runs the callback of a leave that was still in progress, so its follow-up work is not
        // lost when the round resets.
        if (a_ActionEndLeaveCar != null)
            a_ActionEndLeaveCar();
    }


    /// <summary>
    /// Stores the level and rebuilds the four working data lists from it. Each pooled unit is then
    /// given the level as well.
    /// </summary>
    public void LoadingBeforeLoadLevel(Dataset_Level _level)
    {
        dataset_Level = _level;
        keepUnitsAboveMin = dataset_Level.KeepUnitsAboveMin;
        mainMinObjectCountForKeep = dataset_Level.MinObjectiveCount;
        dataSpecialUnits = new List<Dataset_SpecialUnit>();
        dataSpecialUnits.AddRange(dataset_Level.Special);

        dataDefultUnits = new List<Dataset_Unit>();
        dataDefultUnits.AddRange(dataset_Level.DefaultUnits);

        dataUnitPools = new List<Dataset_Unit>();
        dataUnitPools.AddRange(dataset_Level.UnitPool);

        dataExtraUnits = new List<Dataset_Unit>();
        dataExtraUnits.AddRange(dataset_Level.ExtraUnit);

        for (int i = 0; i < m_lengthPool; i++)
        {
            units[i].LoadingAfterLoadLevel(_level);
        }

    }
    /// <summary>
    /// Reverses LoadingBeforeLoadGame: it removes the same handlers from each pooled unit and
    /// detaches the point-click handlers by passing false.
    /// </summary>
    public void LoadingBeforeEndGame()
    {

        for (int i = 0; i < m_lengthPool; i++)
        {
            units[i].a_onClickDown -= OnClickDownCar;
            units[i].a_onClickUp -= OnClickUpCar;
            units[i].a_accept -= AcceptVehicle;

            units[i].a_escape -= EscapeUnit;
            units[i].a_ReportIsProblem -= ReportProblemInVehicle;
            units[i].a_ReportNoProblemInPoint -= ReportNoProblemInVehicle;
            units[i].a_ReportRedSituation -= ReportRedSituationInVehicle;
            units[i].a_EndPatience -= EndPatienceUnit;
            units[i].a_Misdiagnosis -= MisDiagnosis;
            units[i].a_Correctdiagnosis -= DonotMisDiagnosis;
            units[i].a_Angry -= AngryUnit;
            units[i].a_CheckAllPoint -= CheckAllPointUnit;
            units[i].LoadingBeforeEndGame();
        }

        SetOnClickDown_PointsVehicles(false,
            eventManager.ClickDown_PointPlaque,
            eventManager.ClickDown_PointDriver,
            eventManager.ClickDown_PointBackSeat,
            eventManager.ClickDown_PointTrunk,
            eventManager.ClickDown_PointInquire,
            eventManager.ClickDown_PointDog);
        SetOnClickUp_PointsVehicles(false,
            eventManager.ClickUp_PointPlaque,
            eventManager.ClickUp_PointDriver,
            eventManager.ClickUp_PointBackSeat,
            eventManager.ClickUp_PointTrunk,
            eventManager.ClickUp_PointInquire,
            eventManager.ClickUp_PointDog);

    }
    #endregion

    #region Start Round

    /// <summary>
    /// Starts the spawn loop. Later checks come from the ActiveUnit delay, from each LeaveCar and
    /// from GiveExtraUnit.
    /// </summary>
    public void StartGame()
    {
        CheckActiveUnit();
    }

    #endregion

    #region Set Data

    /// <summary>
    /// Stored only to be forwarded to each unit as it is activated in ActiveUnit.
    /// </summary>
    public void SetInfoLevel(DataCity _nowDataCity, MetaLevels.SectionLevels _nowSectionLevel, MetaLevels.SectionLevels.Level _nowLevel)
    {
        nowDataCity = _nowDataCity;
        nowSectionLevel = _nowSectionLevel;
        nowLevel = _nowLevel;
    }

    #endregion

    #region LoadingObjects

    /// <summary>
    /// Creates m_lengthPool inactive clones under this object, named by their index. The units list
    /// keeps the same order as objPools.
    /// </summary>
    public void MakePrefabs()
    {
        objPools = new List<GameObject>();
        units = new List<Unit>();

        for (int i = 0; i < m_lengthPool; i++)
        {
            var spawnedItem = Instantiate(m_objPool, transform);
            spawnedItem.name = "Unit_" + i;
            spawnedItem.SetActive(false);
            objPools.Add(spawnedItem);
            units.Add(spawnedItem.GetComponent<Unit>());
        }
    }
    #endregion

    #region ActiveUnits

    private int indexActiveCar;
    private int indexData;
    /// <summary>
    /// Count of vehicles started, compared against the level's win value in CheckActiveUnit and
    /// GetDataUnit.
    /// </summary>
    private int _indexActiveUnits;
    private int _allUnitsMustActive;
    private bool policeFollow;
    private bool activeRobot;
    public DataSet_TypeColor _defultColor;//defult color Car
    private float delay;

    /// <summary>
    /// Stops early once a unit-pass win is set and enough vehicles have started. Otherwise it
    /// spawns only if PlaceManager has an empty place. The counter goes up before the coroutine
    /// starts, so GetDataUnit's remaining-count test on the next call already sees this vehicle.
    /// Each call that finds room starts its own spawn chain, because every ActiveUnit ends by
    /// calling back here.
    /// </summary>
    public void CheckActiveUnit()
    {
        _allUnitsMustActive = LevelInfo.Instance.ReturnValueWin();
        if (LevelInfo.Instance.IsWinUnitPass() && _indexActiveUnits >= LevelInfo.Instance.ReturnValueWin())
        {
            return;
        }

        if (placeManager.IsEmptyPlace())
        {

            Dataset_Unit dataUnit;
            Dataset_SpecialUnit special;
            GetDataUnit(out dataUnit, out special);

            // A null draw means every source list was empty; no vehicle starts and the counter
            // stays unchanged.
            if (dataUnit != null)
            {
                _indexActiveUnits++;
                StartCoroutine(ActiveUnit(SetDataUnit(necessaryInfo, dataset_Level, dataUnit)
                , dataUnit,
                special,
                placeManager.GetPlace(),
                placeManager.GetIndexPlace()));
            }
        }
    }

    /// <summary>
    /// Each time or speed value takes the unit's own number unless that number is zero. Zero falls
    /// back to the level value where one exists, then to NecessaryInfo. For example, a unit
    /// timeActive of 0 with a level timeActiveUnit of 4 gives 4. Patience falls back to the level
    /// and then adds a police-station bonus in proportion. A level patience of 10 with a bonus
    /// ratio of 0.2 gives 10 + 2 = 12.
    /// </summary>
    public InformationUnit SetDataUnit(NecessaryInfo _necessaryInfo, Dataset_Level _dataLevel, Dataset_Unit _dataUnit)
    {
        InformationUnit infoUnit = new InformationUnit();

        float _timeActive = 0;

        if (_dataUnit.timeActive == 0)
        {
            if (_dataLevel.timeActiveUnit == 0)
            {
                _timeActive = _necessaryInfo.timeActive;
            }
            else
            {
                _timeActive = _dataLevel.timeActiveUnit;
            }
        }
        else
        {
            _timeActive = _dataUnit.timeActive;
        }

        infoUnit.timeActive = _timeActive;

        infoUnit.timeArriveToPlace = _dataUnit.timeArriveToPlace == 0 ? _necessaryInfo.timeArriveToPlace : _dataUnit.timeArriveToPlace;

        infoUnit.crossSpeed = _dataUnit.timeCross == 0 ? _necessaryInfo.timeCross : _dataUnit.timeCross;

        infoUnit.levelEscape = _dataUnit.levelEscape;

        infoUnit.EscapeOnDetect = _dataUnit.EscapeOnDetect;

        infoUnit.EscapeSpeed = _dataUnit.EscapeSpeed == 0 ? _necessaryInfo.escapeSpeed : _dataUnit.EscapeSpeed;

        infoUnit.ProblemSpeed = _dataUnit.problemSpeed == 0 ? _necessaryInfo.problemSpeed : _dataUnit.problemSpeed;


        infoUnit.timeAddPatience = _dataLevel.timeAddPatience;
        int _patience = _dataUnit.patience == 0 ? _dataLevel.patience : _dataUnit.patience;
        infoUnit.patience = _patience;
        float _patienceAgainstAditionalPolice = PoliceManager.Instance.ReturnAddPatiencePoliceStation() * _patience;
        infoUnit.patience += _patienceAgainstAditionalPolice;

        infoUnit.pointAngry = _dataLevel.pointAngry;
        infoUnit.ratioCoin_UpGradePenalty = PoliceManager.Instance.ReturnRatioPenalty();

        return infoUnit;
    }
    /// <summary>
    /// Takes the last idle unit in the pool, configures it, and marks it active and in use. If
    /// every pooled unit is busy, nothing is shown, but the wait and the next check still happen.
    /// The loop's break leaves i fixed, and both lambdas capture that loop variable. So when they
    /// run later, units[i] still refers to the chosen unit.
    /// </summary>
    public IEnumerator ActiveUnit(InformationUnit _dataUnit,
        Dataset_Unit _unit,
        Dataset_SpecialUnit _specialUnit,
        Place _place,
        int _index)
    {

        for (int i = units.Count - 1; i >= 0; i--)
        {
            if (!units[i].IsUse())
            {
                units[i].SetInfoLevel(nowDataCity, nowSectionLevel, nowLevel);
                units[i].SetSpawnPosAndTargetEnd(PosSpawnCars, posTargetEndCar);

                bool isVip = false;
                bool isSelectedSpriteListFourDoors = false;

                // The colour is chosen before MakeSpriteVehicle runs, so the sprite search can
                // match it. A corrupted vehicle draws two independent colours: its real one and
                // its corrupted one.
                var dataVehicle = _unit.GetDataSet_Vehicle();
                if (dataVehicle.IsCorrupedColor)
                {
                    if (!dataVehicle.customCorruptedColor)
                    {
                        int randomNumber = UnityEngine.Random.Range(0, colors.Length);
                        dataVehicle.corruptedColor = colors[randomNumber];
                        randomNumber = UnityEngine.Random.Range(0, colors.Length);
                        dataVehicle.color = colors[randomNumber];
                    }
                }
                else
                {
                    if (!dataVehicle.customColor)
                    {
                        int randomNumber = UnityEngine.Random.Range(0, colors.Length);
                        dataVehicle.color = colors[randomNumber];
                    }
                }


                // Arguments are evaluated left to right. MakeSpriteVehicle therefore sets isVip
                // and isSelectedSpriteListFourDoors before those two variables are read as the
                // next arguments.
                StartCoroutine(units[i].SetInformationUnit(
                _dataUnit, infoDialogs_Men, infoDialogs_Women,
                dataVehicle,
                _unit, _specialUnit, _place,
                MakeSpriteVehicle(out isVip, out isSelectedSpriteListFourDoors,
                _unit,
                _specialUnit,
                dataVehicle),
                isVip,
                isSelectedSpriteListFourDoors,
                _index,
                () => {
                    // First callback: records the unit as active on the road.
                    var activeCar = units[i];
                    list_ActiveUnits.Add(activeCar);

                }, () =>
                {
                    // Second callback: the unit is ready to be checked. It fires the special or
                    // default-unit events, with the default flag used once and cleared. If the
                    // robot power-up is on, the unit is switched straight to robot scanning with
                    // only its whole-body collider live.
                    SoliderManager.Instance.PoliceMan().Scan();

                    var activeCar = units[i];
                    list_UnitReadyForCheck.Add(activeCar);
                    if (_specialUnit != null)
                    {
                        if (a_ActiveSpecialUnit != null)
                            a_ActiveSpecialUnit(activeCar);
                    }
                    if (isActiveDefultUnitPool)
                    {
                        if (a_ActiveDefultUnit != null)
                            a_ActiveDefultUnit(activeCar);
                        isActiveDefultUnitPool = false;
                    }
                    list_UnitStayInInspection.Add(activeCar);

                    if (activeRobot)
                    {
                        activeCar.SetActveVehicleScanByRobbat(true);
                        activeCar.SetActiveCollider(true);
                        activeCar.SetEnableColliderPoints(false);
                    }
                    if (a_activeUnit != null)
                    {
                        a_activeUnit();
                    }
                }));

                list_AvailableUnitsInLevel.Add(units[i]);
                units[i].SetActive(true);
                units[i].SetUse(true);
                break;
            }
        }

        // The next spawn attempt waits for this vehicle's timeActive, whether or not a unit was
        // found.
        yield return new WaitForSeconds(_dataUnit.timeActive);
        CheckActiveUnit();

    }

    /// <summary>
    /// Refills the pool with _countAdd distinct random picks from a copy of the given list.
    /// _countAdd must not exceed that list's size. For example, picking 3 from 5 entries leaves 2
    /// unused in the copy.
    /// </summary>
    public void SetListDataUnits(List<Dataset_Unit> _dataUnits, int _countAdd)
    {
        List<Dataset_Unit> poolListData = new List<Dataset_Unit>();
        poolListData.AddRange(_dataUnits);
        dataUnitPools.Clear();

        for (int i = _countAdd; i > 0; i--)
        {
            int randomNumber = UnityEngine.Random.Range(0, poolListData.Count);

            dataUnitPools.Add(poolListData[randomNumber]);
            poolListData.RemoveAt(randomNumber);
        }
    }

    /// <summary>
    /// In normal mode the order is: default units first, then a mix of specials and the pool while
    /// specials remain, then the pool alone. When the pool is empty, GameManager is told and
    /// a_CallWhenEndDataUnits fires before a final draw attempt. In extra mode, extra units come
    /// first and the pool after. A special is returned in both outputs, since it is also a
    /// Dataset_Unit. Both outputs are null when nothing can be drawn.
    /// </summary>
    public void GetDataUnit(out Dataset_Unit _dataUnit,
        out Dataset_SpecialUnit _specialUnit)
    {
        Dataset_Unit dataUnit = null;
        Dataset_SpecialUnit special = null;
        print("useExtraUnit==" + useExtraUnit);
        if (useExtraUnit == false)
        {
            if (dataDefultUnits.Count > 0)
            {
                dataUnit = GetDefultUnit();
            }
            else if (dataSpecialUnits.Count > 0)
            {
                if (dataUnitPools.Count > 0)
                {


                    // With more than two vehicles still to start, specials and pool entries split
                    // 50/50; near the end, specials are forced. For example, a target of 10 with 7
                    // started gives 3 and a coin flip. With 8 started it gives 2, so a special is
                    // taken.
                    if (Mathf.Abs(_allUnitsMustActive - _indexActiveUnits) > 2)
                    {
                        int randomByUnitOrSpecial = UnityEngine.Random.Range(0, 100);
                        if (randomByUnitOrSpecial < 50)
                        {
                            special = GetDataSetSpecialUnit();
                            dataUnit = special;
                        }
                        else
                        {
                            if (dataUnitPools.Count <= 0)
                            {
                                GameManager.Instance.EmptyDataUnitPool();
                            }
                            if (dataUnitPools.Count > 0)
                            {
                                dataUnit = GetDataSetUnitPool();
                            }
                        }
                    }
                    else
                    {
                        special = GetDataSetSpecialUnit();
                        dataUnit = special;
                    }
                }
                else
                {
                    special = GetDataSetSpecialUnit();
                    dataUnit = special;
                }

            }
            else
            {
                if (dataUnitPools.Count <= 0)
                {
                    GameManager.Instance.EmptyDataUnitPool();
                    if (a_CallWhenEndDataUnits != null)
                    {
                        a_CallWhenEndDataUnits();
                    }
                }
                if (dataUnitPools.Count > 0)
                {
                    dataUnit = GetDataSetUnitPool();
                }
            }
        }
        else
        {
            if (dataExtraUnits.Count <= 0)
            {
                if (dataUnitPools.Count <= 0)
                {
                    GameManager.Instance.EmptyDataUnitPool();
                    if (a_CallWhenEndDataUnits != null)
                    {
                        a_CallWhenEndDataUnits();
                    }
                }
                if (dataUnitPools.Count > 0)
                {
                    dataUnit = GetDataSetUnitPool();
                }
            }
            else
            {
                dataUnit = GetDataSetExtraUnit();

            }
        }
        _specialUnit = special;
        _dataUnit = dataUnit;
    }
    /// <summary>
    /// Removes and returns a random special; the list must be non-empty.
    /// </summary>
    public Dataset_SpecialUnit GetDataSetSpecialUnit()
    {
        int randomNumber = UnityEngine.Random.Range(0, dataSpecialUnits.Count);
        Dataset_SpecialUnit dataUnit = dataSpecialUnits[randomNumber];
        dataSpecialUnits.RemoveAt(randomNumber);
        return dataUnit;
    }
    /// <summary>
    /// Default units come out in list order, not at random. The flag set here makes the next
    /// arrival callback fire a_ActiveDefultUnit once.
    /// </summary>
    public Dataset_Unit GetDefultUnit()
    {
        int randomNumber = 0;
        Dataset_Unit dataUnit = dataDefultUnits[randomNumber];
        dataDefultUnits.RemoveAt(randomNumber);
        isActiveDefultUnitPool = true;
        return dataUnit;
    }

    /// <summary>
    /// Draws a random pool entry and removes it. When keepUnitsAboveMin is set, it first works out
    /// how many objectives each empty place should still supply. It then retries up to 100 random
    /// picks for an entry with between that number and two more. If none fits, the last pick is
    /// used anyway.
    /// </summary>
    public Dataset_Unit GetDataSetUnitPool()
    {
        int randomNumber = 0;
        randomNumber = UnityEngine.Random.Range(0, dataUnitPools.Count);

        if (keepUnitsAboveMin)
        {

            int numberEmptyPlace = 0;
            int objectiveNeed = 0;
            int mainObjective = mainMinObjectCountForKeep;

            for (int i = list_ActiveUnits.Count - 1; i >= 0; i--)
            {
                // Objectives already carried by active units count against the minimum.
                mainObjective -= list_ActiveUnits[i].ReturnCountAllObjective();
            }
            if (mainObjective <= 0)
                mainObjective = 0;
            numberEmptyPlace = placeManager.RaturnNumberEmptyPlaces();
            // Integer division, so the remainder is dropped. For example, a minimum of 12 minus
            // active objectives of 3 and 4 leaves 5. Over 2 empty places that gives 2, so entries
            // with 2 to 4 objectives are accepted.
            objectiveNeed = Mathf.FloorToInt(mainObjective / numberEmptyPlace);
            int count = 100;
            while (count > 0)
            {
                if (!(dataUnitPools[randomNumber].Objectives.Count < objectiveNeed) &&
                    !(dataUnitPools[randomNumber].Objectives.Count > (objectiveNeed + 2)))
                {
                    break;
                }
                if (count > 0)
                {
                    randomNumber = UnityEngine.Random.Range(0, dataUnitPools.Count);
                    count--;

                }
            }
        }
        Dataset_Unit dataUnit = dataUnitPools[randomNumber];
        dataUnitPools.RemoveAt(randomNumber);
        return dataUnit;
    }
    /// <summary>
    /// Removes and returns a random extra unit; the list must be non-empty.
    /// </summary>
    public Dataset_Unit GetDataSetExtraUnit()
    {
        int randomNumber = 0;
        randomNumber = UnityEngine.Random.Range(0, dataExtraUnits.Count);
        Dataset_Unit dataUnit = dataExtraUnits[randomNumber];
        dataExtraUnits.RemoveAt(randomNumber);
        return dataUnit;
    }

    #endregion

    #region CrossVehicle

    /// <summary>
    /// Queue of vehicles moved out of the accepted list and waiting out their crossing delay.
    /// </summary>
    public List<Unit> _listCrossUnit = new List<Unit>();
    /// <summary>
    /// Moves the head of the accepted queue into the cross queue, waits, then crosses the head of
    /// the cross queue. When calls overlap, vehicles still cross in the order they were queued.
    /// </summary>
    public IEnumerator CrossVehicles(float _timeDelay)
    {
        if (list_AcceptedVehicle.Count > 0)
        {
            list_AcceptedVehicle[0].ReturnIndexPlace();
            if (!_listCrossUnit.Contains(list_AcceptedVehicle[0]))
            {
                _listCrossUnit.Add(list_AcceptedVehicle[0]);
            }

            list_AcceptedVehicle.Remove(list_AcceptedVehicle[0]);
            yield return new WaitForSeconds(_timeDelay);
            CrossUnit(_listCrossUnit[0]);
            if (_listCrossUnit.Count > 0)
            {
                _listCrossUnit.RemoveAt(0);
            }
        }

    }

    /// <summary>
    /// Place index of the next vehicle to cross, or -1 if none has been accepted.
    /// </summary>
    public int ReturnIndexCrossVehicles()
    {
        if (list_AcceptedVehicle.Count > 0)
        {
            return list_AcceptedVehicle[0].ReturnIndexPlace();
        }
        return -1;
    }

    #endregion

    #region Escape

    /// <summary>
    /// The escape route runs to the end target at the height of the unit's own place. The leave is
    /// counted like a normal pass, because _endPatience is false. The escape is recorded
    /// afterwards, so PoliceManager and the gates get the unit after it has been cleared from the
    /// lists.
    /// </summary>
    public void EscapeUnit(Unit _unit, bool _pointIsCorrupted, bool _pointIsRed, int _indexPlace)
    {
        Unit.InfoOriginAndTarget _dataOriginAndTarget = new Unit.InfoOriginAndTarget();

        Vector3 _posTargetTemp = new Vector3(posTargetEndCar.x, placeManager.ReturnPlace(_unit.ReturnIndexPlace()).ReturnPos().y, posTargetEndCar.z);
        _dataOriginAndTarget._startPos = _unit.transform.localPosition;
        _dataOriginAndTarget._targetPos = _posTargetTemp;

        if (a_escapeUnit != null)
            a_escapeUnit();

        LeaveCar(_unit, _dataOriginAndTarget, false, delegate { });
        if (list_AcceptedVehicle.Contains(_unit))
        {
            list_AcceptedVehicle.Remove(_unit);
            if (list_AcceptedVehicle.Count <= 0)
            {
                PoliceManager.Instance.DeActiveExclamationMarkGateSoldier();
            }
        }

        StartCoroutine(SetEscapeVehicle(_unit, _pointIsCorrupted, _pointIsRed));
    }

    #endregion

    #region Cross

    /// <summary>
    /// Same route and clean-up as an escape, but it records no escape and may pay the unit's coin
    /// value to LevelInfo.
    /// </summary>
    public void CrossUnit(Unit _unit)
    {
        Unit.InfoOriginAndTarget _dataOriginAndTarget = new Unit.InfoOriginAndTarget();

        Vector3 _posTargetTemp = new Vector3(posTargetEndCar.x, placeManager.ReturnPlace(_unit.ReturnIndexPlace()).ReturnPos().y, posTargetEndCar.z);
        _dataOriginAndTarget._startPos = _unit.transform.localPosition;
        _dataOriginAndTarget._targetPos = _posTargetTemp;

        LeaveCar(_unit,
            _dataOriginAndTarget,
            false,
            delegate { });

        if (list_AcceptedVehicle.Contains(_unit))
        {
            list_AcceptedVehicle.Remove(_unit);
            if (list_AcceptedVehicle.Count <= 0)
            {
                PoliceManager.Instance.DeActiveExclamationMarkGateSoldier();
            }
        }
        if (_unit.PayCoinInCross())
        {
            LevelInfo.Instance.PayCoin(_unit, _unit.GetValueCoin());
        }
    }
    #endregion

    #region Leave

    /// <summary>
    /// Holds the callback of the most recent leave only. Each LeaveCar overwrites it, and it is
    /// cleared when that unit finishes leaving.
    /// </summary>
    public event Action a_ActionEndLeaveCar;
    /// <summary>
    /// The order matters. The place is freed before CheckActiveUnit, so the new spawn can take it.
    /// When the unit's leave animation completes, the caller's action runs and CheckLowUnitPass
    /// decides when the pass is reported. Leaving through lost patience counts no goals. A
    /// misdiagnosed unit only has its mark removed.
    /// </summary>
    public void LeaveCar(Unit _unit,
        Unit.InfoOriginAndTarget _dataOriginAndTarget,
        bool _endPatience, Action _action)
    {
        _unit.SetInformationOriginAndTarget(_dataOriginAndTarget);
        a_ActionEndLeaveCar = _action;
        _unit.Leave(
            delegate
        {
            a_ActionEndLeaveCar = null;
            if (_action != null)
                _action();
            CheckLowUnitPass(_unit);
        });
        placeManager.SetEmptyPlace(_unit.ReturnIndexPlace(), false);
        CheckActiveUnit();
        if (!_endPatience)
        {
            if (listUnitsMistakeToDiagnosis.Contains(_unit))
            {
                listUnitsMistakeToDiagnosis.Remove(_unit);
            }
            else
            {
                LevelInfo.Instance.GetGoal(_unit, Dataset_Level.GoalType.UnitPass);
                if (_unit.RetunIsAngry())
                {
                    LevelInfo.Instance.GetGoal(_unit, Dataset_Level.GoalType.ConsentUnit);
                }
                else
                {
                    // Only the not-angry case passes the extra value 2 to the consent goal.
                    LevelInfo.Instance.GetGoal(_unit, Dataset_Level.GoalType.ConsentUnit, 2);
                }
            }
        }
        if (list_ActiveUnits.Contains(_unit))
        {
            list_ActiveUnits.Remove(_unit);
        }
        if (list_UnitStayInInspection.Contains(_unit))
        {
            list_UnitStayInInspection.Remove(_unit);
        }

        if (list_UnitReadyForCheck.Contains(_unit))
        {
            list_UnitReadyForCheck.Remove(_unit);
        }

        _unit.SetActiveCollider(false);
        _unit.SetActveVehicleScanByRobbat(false);

        // Returns the unit's sprite to the supply lists it came from.
        AddListTypeVehicle(_unit);
    }


    /// <summary>
    /// Records the escape and informs PoliceManager. For a real unit it opens the gates and later
    /// clears the record, but only if no newer escape replaced it. For example, A escapes at 0 and
    /// B at 3 with a 5 s window. A's wait ends at 5, sees B and keeps it; B's ends at 8 and clears
    /// it.
    /// </summary>
    public IEnumerator SetEscapeVehicle(Unit _escapeVehicle, bool _pointIsCorrupted, bool _pointIsRed)
    {
        escapeVehicle = _escapeVehicle;
        isCorruptedUnitEscape = _pointIsCorrupted;
        isRedSituationUnitEscape = _pointIsRed;

        PoliceManager.Instance.EscapeVehicle(escapeVehicle, _pointIsCorrupted, _pointIsRed);

        if (_escapeVehicle != null)
        {
            placeManager.OpenGatesWhenEscapeUnit(_escapeVehicle);

            yield return new WaitForSeconds(timeEmptyEscapeVehicle);

            if (escapeVehicle == null || escapeVehicle == _escapeVehicle)
                DoNullEscapeVehicle();

        }
    }


    public void DoNullEscapeVehicle()
    {
        StartCoroutine(SetEscapeVehicle(null, false, false));
    }



    /// <summary>
    /// Passes an angry-unit condition for this unit to LevelInfo.
    /// </summary>
    public void AngryUnit(Unit _unit)
    {
        LevelInfo.Instance.CheckCondition(null, Dataset_Level.ConditionType.AngryUnit, _unit, null);
    }
    #endregion

    #region ImpatientVehicle

    /// <summary>
    /// Returns the waiting unit with the least residual patience, or null if none waits. The scan
    /// runs from the end and uses a strict comparison, so on a tie the unit later in the list wins.
    /// </summary>
    public Unit FindImpatientVehicle()
    {
        ImpatientVehicle = null;

        for (int i = list_UnitStayInInspection.Count - 1; i >= 0; i--)
        {
            if (ImpatientVehicle == null)
            {
                ImpatientVehicle = list_UnitStayInInspection[i];
            }
            else if (list_UnitStayInInspection[i].ReturnResidualPatience() < ImpatientVehicle.ReturnResidualPatience())
            {
                ImpatientVehicle = list_UnitStayInInspection[i];
            }
        }

        return ImpatientVehicle;
    }

    public void FullPatienceAllActiveUnits()
    {
        for (int i = list_ActiveUnits.Count - 1; i >= 0; i--)
        {
            list_ActiveUnits[i].FullPatience();
        }
    }
    /// <summary>
    /// Refills the most impatient unit and remembers it for the seller power-up. Each of the three
    /// calls repeats the search.
    /// </summary>
    public void FullPatienceImpatientVehicle()
    {
        if (FindImpatientVehicle() != null)
        {
            _unitUseSellerPowerUp = FindImpatientVehicle();
            FindImpatientVehicle().FullPatience();
        }
    }
    private Unit _unitUseSellerPowerUp;
    public Unit ReturnUnitUseSellerPowerUp()
    {
        return _unitUseSellerPowerUp;
    }

    public bool IsExistFindImpatienceVehicle()
    {
        if (FindImpatientVehicle() != null)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region LimitedTimePowerUp

    /// <summary>
    /// Refills and freezes patience on every active unit. The added time accumulates on any time
    /// still left: 5 s remaining plus 10 gives 15.
    /// </summary>
    public void SetStopAndFullPatienceUnits(float _timeStop)
    {
        FullPatienceAllActiveUnits();
        StopPatienceVehicles();
        timeCash += _timeStop;
        activePowerUpSeller = true;
    }
    public bool IsExistUnitInRoad()
    {
        if (list_ActiveUnits.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Freezes patience on units already on the road. Units spawned later are not frozen here.
    /// </summary>
    public void StopPatienceVehicles()
    {
        for (int i = list_ActiveUnits.Count - 1; i >= 0; i--)
        {
            list_ActiveUnits[i].SetStopPatience(true);
        }
    }

    public void ContinuePatienceVehicles()
    {
        activePowerUpSeller = false;
        for (int i = list_ActiveUnits.Count - 1; i >= 0; i--)
        {
            list_ActiveUnits[i].SetStopPatience(false);
        }
    }
    #endregion

    #region _endPatienceVehicle
    /// <summary>
    /// The condition is reported first. If that ends play, the unit is left in place. Otherwise it
    /// drives out toward the spawn side's x. It leaves with _endPatience set, so no pass or consent
    /// goals are counted, and then plays an angry line from the driver or, failing that, the
    /// passenger.
    /// </summary>
    public void EndPatienceUnit(Unit _unit, Dataset_Level.ConditionType _condition)
    {
        LevelInfo.Instance.CheckCondition(null, _condition, null, null);
        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
            return;
        if (activeRobot)
        {
            _unit.SetActiveCollider(false);
            _unit.SetActveVehicleScanByRobbat(false);
        }

        if (list_AcceptedVehicle.Contains(_unit))
        {
            list_AcceptedVehicle.Remove(_unit);
            if (list_AcceptedVehicle.Count <= 0)
            {
                PoliceManager.Instance.DeActiveExclamationMarkGateSoldier();
            }
        }
        Unit.InfoOriginAndTarget _dataOriginAndTarget = new Unit.InfoOriginAndTarget();

        Vector3 _posTargetTemp = new Vector3(PosSpawnCars.x,
            placeManager.ReturnPlace(_unit.ReturnIndexPlace()).ReturnPos().y, posTargetEndCar.z);

        _dataOriginAndTarget._startPos = _unit.transform.localPosition;
        _dataOriginAndTarget._targetPos = _posTargetTemp;

        EventManager.Instance.ReportProblemInVehicle(_unit);


        LeaveCar(_unit,
            _dataOriginAndTarget,
           true,
            null);
        if (list_AcceptedVehicle.Contains(_unit))
        {
            list_AcceptedVehicle.Remove(_unit);
            if (list_AcceptedVehicle.Count <= 0)
            {
                PoliceManager.Instance.DeActiveExclamationMarkGateSoldier();
            }
        }

        if (_unit.nowDialog_Driver != null)
        {
            _unit.PlayAngryAndLeft(_unit.nowDialog_Driver);
        }
        else if (_unit.nowDialog_Passanger != null)
        {
            _unit.PlayAngryAndLeft(_unit.nowDialog_Passanger);
        }

    }
    #endregion

    /// <summary>
    /// Set on press and cleared on release. The release forwards the unit to the robot selection
    /// either way.
    /// </summary>
    private bool click;
    public void OnClickDownCar()
    {
        click = true;
    }
    public void OnClickUpCar(Unit _unit)
    {
        if (click)
        {
            click = false;
        }

        SelectedUnit(_unit);
    }

    /// <summary>
    /// Applies the same six point handlers to every pooled unit; _add chooses between subscribing
    /// and unsubscribing.
    /// </summary>
    public void SetOnClickDown_PointsVehicles(bool _add, Action a_Plaque, Action a_Driver, Action a_BackSeat, Action a_Trunk, Action a_Inquire, Action a_dog)
    {
        for (int i = 0; i < m_lengthPool; i++)
        {
            units[i].SetEventOnClickDown_Points(_add, a_Plaque, a_Driver, a_BackSeat, a_Trunk, a_Inquire, a_dog);
        }
    }

    public void SetOnClickUp_PointsVehicles(bool _add, Action<Point> a_Plaque, Action<Point> a_Driver, Action<Point> a_BackSeat, Action<Point> a_Trunk, Action<Point> a_Inquire, Action<Point> a_dog)
    {
        for (int i = 0; i < m_lengthPool; i++)
        {
            units[i].SetEventOnClickUp_Points(_add, a_Plaque, a_Driver, a_BackSeat, a_Trunk, a_Inquire, a_dog);
        }
    }

    #region
    /// <summary>
    /// Adds the vehicle only once to the crossing queue and opens its gate. If the vehicle pays on
    /// crossing, it also triggers the correct-diagnosis reward at its position.
    /// </summary>
    public void AcceptVehicle(Unit _vehicle, int _indexPlaceVehicle)
    {
        if (!list_AcceptedVehicle.Contains(_vehicle))
        {
            list_AcceptedVehicle.Add(_vehicle);
        }
        placeManager.AcceptedGate(_indexPlaceVehicle);
        if (_vehicle.PayCoinInCross())
        {
            GameManager.Instance.CorrectDiagnosis(_vehicle.transform.position);
        }

    }


    public void ReportRedSituationInVehicle(Unit _vehicle)
    {
        EventManager.Instance.ReportRedSituationInVehicle(_vehicle);
    }

    /// <summary>
    /// A problem report always goes to EventManager. Only a corrupted point also counts toward the
    /// troubled-units goal.
    /// </summary>
    public void ReportProblemInVehicle(Unit _unit, bool _isCorrupted)
    {
        EventManager.Instance.ReportProblemInVehicle(_unit);
        if (_isCorrupted)
        {
            LevelInfo.Instance.GetGoal(_unit, Dataset_Level.GoalType.RecordTrubledUnits);
        }

    }

    public void ReportNoProblemInVehicle(Unit _unit, Point _point)
    {
    }

    /// <summary>
    /// Marks the unit so its leave counts no goals, and reports the mistake at the unit's position.
    /// </summary>
    public void MisDiagnosis(Unit _unit)
    {
        listUnitsMistakeToDiagnosis.Add(_unit);
        EventManager.Instance.Misdiagnosis(_unit);
        GameManager.Instance.MistakeToDiagnosis(_unit.transform.position);
    }

    /// <summary>
    /// A correct diagnosis removes one earlier misdiagnosis mark, if there is one.
    /// </summary>
    public void DonotMisDiagnosis(Unit _unit)
    {
        if (listUnitsMistakeToDiagnosis.Contains(_unit))
        {
            listUnitsMistakeToDiagnosis.Remove(_unit);
        }
    }

    /// <summary>
    /// Once every point is checked, the unit stops taking clicks and robot scans and is no longer
    /// ready for checking.
    /// </summary>
    public void CheckAllPointUnit(Unit _unit)
    {
        _unit.SetActiveCollider(false);
        _unit.SetActveVehicleScanByRobbat(false);
        if (list_UnitReadyForCheck.Contains(_unit))
        {
            list_UnitReadyForCheck.Remove(_unit);
        }
    }
    #endregion

    #region Vehicle Views

    /// <summary>
    /// Rebuilds the three normal sprite supplies from dataTypeVehicle in reverse array order,
    /// discarding whatever was checked out or returned.
    /// </summary>
    public void AddListNormalVehicle()
    {

        list_NormalVehicle.Clear();
        for (int i = dataTypeVehicle.normalCars.Length - 1; i >= 0; i--)
        {
            list_NormalVehicle.Add(dataTypeVehicle.normalCars[i].spriteVehicle);
        }

        list_NormalVehicle_TwoDoors.Clear();
        for (int i = dataTypeVehicle.normalVehicle_TwoDoors.normalCars.Length - 1; i >= 0; i--)
        {
            list_NormalVehicle_TwoDoors.Add(dataTypeVehicle.normalVehicle_TwoDoors.normalCars[i].spriteVehicle);
        }

        list_NormalVehicle_FourDoors.Clear();
        for (int i = dataTypeVehicle.normalVehicle_FourDoors.normalCars.Length - 1; i >= 0; i--)
        {
            list_NormalVehicle_FourDoors.Add(dataTypeVehicle.normalVehicle_FourDoors.normalCars[i].spriteVehicle);
        }

    }

    /// <summary>
    /// Same rebuild for VIP sprites, except that only entries marked as bought are included.
    /// </summary>
    public void AddListVipVehicle()
    {
        list_VipVehicle.Clear();

        for (int i = dataTypeVehicle.vipCars.Length - 1; i >= 0; i--)
        {
            if (dataTypeVehicle.vipCars[i].isBuy)
                list_VipVehicle.Add(dataTypeVehicle.vipCars[i].spriteVehicle);
        }
        list_VipVehicle_TwoDoors = new List<DataSpriteVehicle>();
        for (int i = dataTypeVehicle.vipVehicle_TwoDoors.vipCars.Length - 1; i >= 0; i--)
        {
            if (dataTypeVehicle.vipVehicle_TwoDoors.vipCars[i].isBuy)
                list_VipVehicle_TwoDoors.Add(dataTypeVehicle.vipVehicle_TwoDoors.vipCars[i].spriteVehicle);
        }
        list_VipVehicle_FourDoors = new List<DataSpriteVehicle>();
        for (int i = dataTypeVehicle.vipVehicle_FourDoors.vipCars.Length - 1; i >= 0; i--)
        {
            if (dataTypeVehicle.vipVehicle_FourDoors.vipCars[i].isBuy)
                list_VipVehicle_FourDoors.Add(dataTypeVehicle.vipVehicle_FourDoors.vipCars[i].spriteVehicle);
        }
    }

    /// <summary>
    /// Vehicles with back-seat passengers take sprites from the four-door lists; others take from
    /// the general lists. A roll of 0–99 below 30 picks VIP, a 30% chance. When the matching VIP
    /// list is empty, the roll starts at 31, so normal is always picked. The normal lists are
    /// expected to be non-empty. The special and non-special branches differ only in whose
    /// PersonBackSeat is checked.
    /// </summary>
    public DataSpriteVehicle MakeSpriteVehicle(
        out bool _isVip,
        out bool _listFourDoors,
        Dataset_Unit _unit,
        Dataset_SpecialUnit _specialUnit,
        Dataset_Vehicle _dataVehicle)
    {
        DataSpriteVehicle returnListVehicle = null;

        if (_specialUnit != null)
        {
            if (_specialUnit.PersonBackSeat.Count > 0)
            {
                int randomNumber = 0;

                if (list_VipVehicle_FourDoors.Count > 0)
                {
                    randomNumber = UnityEngine.Random.Range(0, 100);
                }
                else
                {
                    randomNumber = UnityEngine.Random.Range(31, 100);
                }
                if (randomNumber < 30)
                {
                    _isVip = true;
                    // The general list is passed as well, so a four-door sprite is also removed
                    // from the general supply while in use.
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_VipVehicle_FourDoors, list_VipVehicle);
                }
                else
                {
                    _isVip = false;
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_NormalVehicle_FourDoors, list_NormalVehicle);
                }
                _listFourDoors = true;
            }
            else
            {
                int randomNumber = 0;

                if (list_VipVehicle.Count > 0)
                {
                    randomNumber = UnityEngine.Random.Range(0, 100);
                }
                else
                {
                    randomNumber = UnityEngine.Random.Range(31, 100);
                }
                if (randomNumber < 30)
                {
                    _isVip = true;
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_VipVehicle);
                }
                else
                {
                    _isVip = false;
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_NormalVehicle);
                }
                _listFourDoors = false;
            }
        }
        else
        {
            if (_unit.PersonBackSeat.Count > 0)
            {
                int randomNumber = 0;

                if (list_VipVehicle_FourDoors.Count > 0)
                {
                    randomNumber = UnityEngine.Random.Range(0, 100);
                }
                else
                {
                    randomNumber = UnityEngine.Random.Range(31, 100);
                }
                if (randomNumber < 30)
                {
                    _isVip = true;
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_VipVehicle_FourDoors, list_VipVehicle);
                }
                else
                {
                    _isVip = false;
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_NormalVehicle_FourDoors, list_NormalVehicle);
                }
                _listFourDoors = true;
            }
            else
            {
                int randomNumber = 0;

                if (list_VipVehicle.Count > 0)
                {
                    randomNumber = UnityEngine.Random.Range(0, 100);
                }
                else
                {
                    randomNumber = UnityEngine.Random.Range(31, 100);
                }
                if (randomNumber < 30)
                {
                    _isVip = true;
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_VipVehicle);
                }
                else
                {
                    _isVip = false;
                    returnListVehicle = RandomSpriteVehicle(_dataVehicle, list_NormalVehicle);
                }
                _listFourDoors = false;
            }
        }

        return returnListVehicle;
    }

    /// <summary>
    /// Tries up to 50 random sprites for one whose allowed colours include the vehicle's colour,
    /// compared by name. A corrupted vehicle is matched on its corrupted colour. If none match, the
    /// last random pick is used. The chosen sprite is removed from the list and, when given, from
    /// the second list.
    /// </summary>
    public DataSpriteVehicle RandomSpriteVehicle(Dataset_Vehicle _dataVehicle, List<DataSpriteVehicle> _listSpriteVehicles, List<DataSpriteVehicle> _listAllVehicles = null)
    {
        DataSpriteVehicle returnListVehicle = null;

        int randomNumber = 0;
        bool selected = false;
        DataSet_TypeColor vehicleColor;

        for (int c = 0; selected == false && c < 50; c++)
        {
            randomNumber = UnityEngine.Random.Range(0, _listSpriteVehicles.Count);

            if (_dataVehicle.IsCorrupedColor)
            {
                vehicleColor = _dataVehicle.corruptedColor;
            }
            else
            {
                vehicleColor = _dataVehicle.color;
            }

            for (int i = _listSpriteVehicles[randomNumber].colorsCanHave.Length - 1; i >= 0; i--)
            {
                if (_listSpriteVehicles[randomNumber].colorsCanHave[i].nameColor == vehicleColor.nameColor)
                {
                    selected = true;
                }
            }
        }

        returnListVehicle = _listSpriteVehicles[randomNumber];
        _listSpriteVehicles.RemoveAt(randomNumber);
        if (_listAllVehicles != null)
            if (_listAllVehicles.Contains(returnListVehicle))
            {
                _listAllVehicles.Remove(returnListVehicle);
            }
        return returnListVehicle;
    }

    public void CheckVehicleCanHaveColor()
    {

    }

    public void AddListDataSpriteVehicle(List<DataSpriteVehicle> _listSpriteVehicles, DataSpriteVehicle _dataSpriteVehicle)
    {
        _listSpriteVehicles.Add(_dataSpriteVehicle);
    }

    /// <summary>
    /// Mirrors RandomSpriteVehicle's removal. A four-door sprite goes back to both its four-door
    /// list and the general list; any other sprite goes back to the general list only.
    /// </summary>
    public void AddListTypeVehicle(Unit _unit)
    {
        if (_unit.IsVip())
        {
            if (_unit.IsSelectedSpriteListFourDoors())
            {
                list_VipVehicle_FourDoors.Add(_unit.ReturnDataSpriteVehicle());
            }
            list_VipVehicle.Add(_unit.ReturnDataSpriteVehicle());
        }
        else
        {
            if (_unit.IsSelectedSpriteListFourDoors())
            {
                list_NormalVehicle_FourDoors.Add(_unit.ReturnDataSpriteVehicle());
            }
            list_NormalVehicle.Add(_unit.ReturnDataSpriteVehicle());
        }
    }
    #endregion

    #region Low Unit Pass

    private float _timeDelayForLowUnitPass;
    private float _timer;
    /// <summary>
    /// Decides when a finished leave is reported to LevelInfo. An escaped unit waits on the police
    /// chase or the escape window. Any other unit is reported on a later frame.
    /// </summary>
    public void CheckLowUnitPass(Unit _unit)
    {
        _timeDelayForLowUnitPass = 0;
        _timer = 0;

        if (_unit.ReturnEscape())
        {
            _timeDelayForLowUnitPass = timeEmptyEscapeVehicle;
            _timer = Time.time;

            StartCoroutine(CheckFollowPoliceCar(
                _unit,
                _timeDelayForLowUnitPass,
                _timer));
        }
        else
        {
            StartCoroutine(LeaveUnit(_unit));
        }
    }

    /// <summary>
    /// Yielding a zero-second wait still defers the report until after the current frame.
    /// </summary>
    public IEnumerator LeaveUnit(Unit _unit)
    {
        yield return new WaitForSeconds(0);
        DoLowUnitPass();
    }
    /// <summary>
    /// Three outcomes: if a police car is following, it waits that car's arrival time and reports.
    /// Once the escape window has passed, it reports unless a chase has just started, in which case
    /// it checks again. Otherwise it polls every 2 s. For example, with a 6 s window and no chase,
    /// the polls at 0, 2 and 4 wait, and the check at 6 reports.
    /// </summary>
    public IEnumerator CheckFollowPoliceCar(Unit _unit, float _timeEmptyEscape, float _timer)
    {
        if (IsFollowPoliceCar())
        {
            yield return new WaitForSeconds(PoliceManager.Instance.ReturnTimeArriveToEscapeUnit());
            DoLowUnitPass();
        }
        else if ((Time.time - _timer) >= _timeEmptyEscape)
        {
            if (IsFollowPoliceCar())
            {
                StartCoroutine(CheckFollowPoliceCar(_unit, _timeEmptyEscape, _timer));
            }
            else
            {
                DoLowUnitPass();
            }
        }
        else
        {
            yield return new WaitForSeconds(2);
            StartCoroutine(CheckFollowPoliceCar(_unit, _timeEmptyEscape, _timer));
        }
    }
    public bool IsFollowPoliceCar()
    {
        if (PoliceManager.Instance.PoliceCarFollowUnit())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void DoLowUnitPass()
    {
        LevelInfo.Instance.LowUnitPass();
    }

    #endregion

    /// <summary>
    /// Clears only the escaped unit; its corrupted and red flags keep their last values.
    /// </summary>
    public void EmptyEscapeUnit()
    {
        escapeVehicle = null;
    }

    /// <summary>
    /// Refills the specials from the level, queues the unit as accepted and marks it as
    /// misdiagnosed.
    /// </summary>
    public void AddListSpecialUnitInAgainPowerUp(Unit _unit)
    {
        dataSpecialUnits.Clear();
        dataSpecialUnits.AddRange(dataset_Level.Special);
        AcceptVehicle(_unit, _unit.indexPlace);
        _unit.IsMisdiagnosis("RedSituation");
    }

    private Unit unitSelectedByRobot;

    /// <summary>
    /// Switches on robot mode. Patience pauses for units still in inspection that are not ready for
    /// checking. Ready units take whole-body clicks for robot scanning instead of clicks on their
    /// points.
    /// </summary>
    public void ActiveObvirexRobat()
    {
        activeRobot = true;
        for (int i = list_UnitStayInInspection.Count - 1; i >= 0; i--)
        {
            if (!list_UnitReadyForCheck.Contains(list_UnitStayInInspection[i]))
            {
                list_UnitStayInInspection[i].SetActivePatience(false);
            }
        }
        for (int i = list_UnitReadyForCheck.Count - 1; i >= 0; i--)
        {
            list_UnitReadyForCheck[i].SetActiveCollider(true);
            list_UnitReadyForCheck[i].SetEnableColliderPoints(false);
            list_UnitReadyForCheck[i].SetActveVehicleScanByRobbat(true);
        }
    }
    /// <summary>
    /// Mean position of the units ready for checking. With an empty list, the division by zero
    /// gives NaN components.
    /// </summary>
    public Vector3 AveragePosUnitsArriveToInspection()
    {
        Vector3 averagePos = Vector3.zero;
        for (int i = list_UnitReadyForCheck.Count - 1; i >= 0; i--)
        {
            averagePos += list_UnitReadyForCheck[i].ReturnPos();
        }
        averagePos /= list_UnitReadyForCheck.Count;
        return averagePos;
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see and cause later changes.
    /// </summary>
    public List<Unit> ReturnListArriveToInspection()
    {
        return list_UnitReadyForCheck;
    }

    /// <summary>
    /// Ignored unless the unit reports that it can be picked by the robot. It then ends robot mode,
    /// resumes patience and point clicks, and tells every active unit which unit was picked.
    /// </summary>
    public void SelectedUnit(Unit _unit)
    {
        if (!_unit.ReturnSelectByRobot())
            return;
        activeRobot = false;
        powerUpManager.UseAndSetInformationObvirexRobat(_unit);
        for (int i = list_UnitStayInInspection.Count - 1; i >= 0; i--)
        {
            list_UnitStayInInspection[i].SetActivePatience(true);
        }
        for (int i = list_ActiveUnits.Count - 1; i >= 0; i--)
        {
            list_ActiveUnits[i].SetActiveCollider(false);
            list_ActiveUnits[i].SetEnableColliderPoints(true);
            list_ActiveUnits[i].SetActveVehicleScanByRobbat(false);
            list_ActiveUnits[i].DoSelectedByObvirex(_unit);
        }
        if (list_UnitReadyForCheck.Contains(_unit))
        {
            list_UnitReadyForCheck.Remove(_unit);
        }
    }
    public void ReportResultScanUnitByObvirexRobot(Unit _unit)
    {
        eventManager.DoNotWork_SelectedByRobot(_unit);
    }
    public void RobatReportIsNotProblemed(Unit _unit)
    {
        _unit.IsNotProblemed();
    }
    /// <summary>
    /// A robot find always counts toward the troubled-units goal before the unit is told about its
    /// point.
    /// </summary>
    public void RobatReportIsProblemed(Unit _unit, Point _pointIsCorrupted, bool _playDialog = false)
    {
        LevelInfo.Instance.GetGoal(_unit, Dataset_Level.GoalType.RecordTrubledUnits);
        _unit.IsProblemed(_pointIsCorrupted, _playDialog);
    }
    public void RobatReportIsRedSituation(Unit _unit, Point _pointIsRedSituation, bool _playDialog = false)
    {
        _unit.IsRedSituation(_pointIsRedSituation, _playDialog);
    }

    /// <summary>
    /// Requests one more spawn check, which still needs an empty place and a drawable unit.
    /// </summary>
    public void GiveExtraUnit()
    {
        CheckActiveUnit();
    }

    #region UseExtraUnit

    /// <summary>
    /// Switched by SetUseExtraUnit; when true, GetDataUnit takes from the extra list before the
    /// pool.
    /// </summary>
    private bool useExtraUnit;

    public void SetUseExtraUnit(bool _bool)
    {
        useExtraUnit = _bool;
    }
    #endregion

    #region Dialog
    /// <summary>
    /// Dialog sets passed unchanged to every unit on activation.
    /// </summary>
    [Header("Dialog")]
    public InfoDialog[] infoDialogs_Men;
    public InfoDialog[] infoDialogs_Women;
    #endregion

    /// <summary>
    /// Seconds left on the seller power-up, counted down in FixedUpdate.
    /// </summary>
    private float timeCash;
    private bool activePowerUpSeller;
    #region DefultUnitForPool
    /// <summary>
    /// Set when a default unit is drawn and cleared by the first arrival callback that runs
    /// afterwards.
    /// </summary>
    private bool isActiveDefultUnitPool;
    #endregion

    #region GetInformationDisease
    /// <summary>
    /// Last escaped unit, or null once the escape window has cleared it.
    /// </summary>
    public Unit ReturnEscapeCar()
    {
        return escapeVehicle;
    }
    public bool ReturnPointIsCorruptedInEscapeUnit()
    {
        return isCorruptedUnitEscape;
    }
    public bool ReturnPointIsRedSituationInEscapeUnit()
    {
        return isRedSituationUnitEscape;
    }
    #endregion
}

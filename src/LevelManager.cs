/*
 * Runs the level-select menu. It is a scene singleton, found lazily, that takes the place menu,
 * the level pool and the section pool through their loading phases. It builds one section entry
 * for each section in MetaLevels. When a section is clicked, that section's current level goes to
 * the info panel and the menu. The last clicked section, city and index are kept so the plus and
 * minus handlers can send them again. After a game ends or a bin opens, the section pool is
 * redrawn from MetaLevels' current section index.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    /// <summary>
    /// Cached instance, filled on the first read of Instance.
    /// </summary>
    private static LevelManager _refrence;
    public static LevelManager Instance
    {
        get
        {
            // If nothing is cached, or the cached object was destroyed (Unity's == treats that as
            // null), the scene is searched for a LevelManager. If none exists, Instance returns
            // null.
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<LevelManager>();
            }

            return _refrence;
        }
    }

    /// <summary>
    /// Shortcuts to the other singletons, read again on every access instead of being cached.
    /// </summary>
    private TotalDataCities totalDataCities
    {
        get
        {
            return TotalDataCities.Instance;
        }
    }
    private MetaLevels metaLevels
    {
        get
        {
            return MetaLevels.Instance;
        }
    }



    [SerializeField]
    private BinManager binManager;
    [SerializeField]
    private Menu_PlaceManager menu_PlaceManager;
    [SerializeField]
    private ObjectPoolLevelManager objPoolLevelManager;
    [SerializeField]
    private ObjectPoolSectionLevels objectPoolSectionLevels;

    #region metalevels
    /// <summary>
    /// Holds the arguments of the last GetDataSectionLevels call. MakeLevel overwrites them once
    /// per section, so afterwards they describe the final section.
    /// </summary>
    private MetaLevels.SectionLevels dataSectionLevels;
    private DataCity dataCity;
    private Transform trPos;
    private int indexLevel;
    #endregion

    #region data onclick
    /// <summary>
    /// Set by OnClickSectionLevels and reused by OnClickAddIndexLevel and OnClickLowIndexLevel. A
    /// section must be clicked before those two run, or _nowDataLevel is still null.
    /// </summary>
    private MetaLevels.SectionLevels _nowDataLevel;
    private DataCity _nowDataCity;
    private int _nowIndexLevel;
    #endregion

    /// <summary>
    /// เริ่ม loading before Start
    /// </summary>
    public void LoadingBeforeStartMenu() {
        // The order matters: the level pool gets its click callback first, then MakeLevel fills
        // the section pool, then the entries are shown. The last section index passed is Count -
        // 1, so 5 sections give 4.
        menu_PlaceManager.LoadingBeforeStartGame();
        objPoolLevelManager.LoadingBeforeStartMenu(OnClickLevel);
        MakeLevel();
        objectPoolSectionLevels.LoadingBeforeStartMenuAfterMake(metaLevels.IndexSectionLevels, metaLevels.sectionLevels.Count - 1);
    }


    /// <summary>
    /// เริ่ม loading beforeend
    /// </summary>
    public void LoadingBeforeEndMenu() {
        menu_PlaceManager.LoadingBeforeEndGame();
        objPoolLevelManager.LoadingBeforeEndMenu();
    }

    #region PrepareForProgres

    /// <summary>
    /// เตรียมห้องเล่น ตาม metalevels
    /// </summary>
    [ContextMenu("MakeLevels")]
    public void MakeLevel() {
        // Each call rebuilds the section pool through MakeObjectPool, which clears its lists and
        // instantiates new entries with OnClickSectionLevels as the click callback.
        objectPoolSectionLevels.LoadingBeforeStartMenu(OnClickSectionLevels);
        for (int i = 0; i < metaLevels.sectionLevels.Count; i++)
        {
            DataCity dataCity = null;
            if (metaLevels.sectionLevels != null)
            {
                // The cityType enum value is used as an index into dataCities, so the enum order
                // must match the list order. For example, cityType 2 takes dataCities[2]. The loop
                // index i is passed on as the section's index.
                dataCity = totalDataCities.dataCities[(int)metaLevels.sectionLevels[i].cityType];
                GetDataSectionLevels(metaLevels.sectionLevels[i], dataCity, menu_PlaceManager.GetPos(), i);
            }
        }
    }



    /// <summary>
    /// เอา data ด่าน เมือง และ indexด่าน มาสร้าง ตัว Level
    /// </summary>
    public void GetLevel(MetaLevels.SectionLevels.Level _dataLevel, DataCity _dataCity, int _indexLevel) {
        objPoolLevelManager.GetLevel( _dataLevel, _dataCity, _indexLevel);
    }
    #endregion

    #region SectionLevel
    /// <summary>
    /// เตรียมมาทำด่าน ด้วย data ด่าน
    /// </summary>
    public void GetDataSectionLevels(MetaLevels.SectionLevels _dataSectionLevels, DataCity _dataCity, Transform _pos, int _indexLevel) {
        this.dataSectionLevels = _dataSectionLevels;
        this.dataCity = _dataCity;
        this.trPos = _pos;
        this.indexLevel = _indexLevel;

      
        // The section pool puts this data into its first unused slot, together with the bin that
        // is active right now.
        objectPoolSectionLevels.GetDataSectionLevels(_dataSectionLevels, _dataCity, _pos, _indexLevel , binManager.ReturnActiveBin(),binManager.ReturnIndexActiveBin());
    }
	#endregion

	#region level
    /// <summary>
    /// เมื่อ คลิกด่านแบบที่ 1 ด่านในหมวดด่าน
    /// </summary>
    public void OnClickLevel(MetaLevels.SectionLevels.Level _sectionLevel, DataCity _dataCity, int _indexLevel) {
    }


    /// <summary>
    /// เมือ่ ผ่าน ด่าน
    /// </summary>
    public void PassInLevel() {
        // Advances MetaLevels' section index. The section pool changes only when EndGamePlay
        // redraws it.
        metaLevels.AddIndexSectionLevels();
    }

    //เล่น ไม่ผ่าน ทำไม่สำเร็จ
    public void StayInLevel() { }

	#endregion

	#region sectionLevel
    /// <summary>
    /// เมื่อ คลิกด่านแบบที่ 2 หมวดด่าน (object pool section level)
    /// </summary>
    public void OnClickSectionLevels(MetaLevels.SectionLevels _dataLevel, DataCity _dataCity, int _indexLevel) {
        this._nowDataLevel = _dataLevel;
        this._nowDataCity = _dataCity;
        this._nowIndexLevel = _indexLevel;

        // If IndexLevel is past the last level, nothing is shown. For example, 3 levels with
        // IndexLevel 3 shows nothing. The clicked section is still stored above.
        if (_dataLevel.IndexLevel > _dataLevel.levels.Count - 1) {
            return;
        }
        ShowInfoSectionLevel.Instance.SetDataLevelAndDataCity(_dataLevel,_dataLevel.levels[_dataLevel.IndexLevel], _dataCity, _indexLevel);
        Menu.Instance.SetInformationLevel(_dataLevel, _dataLevel.levels[_dataLevel.IndexLevel] , _dataCity, _indexLevel);
    }

    /// <summary>
    /// เมือ่ คลิกปุ่ม บวก
    /// </summary>
    public void OnClickAddIndexLevel() {
        // Sends the stored section's current level to both panels again, reading IndexLevel at
        // call time. There is no range guard here, so IndexLevel must lie within levels.
        ShowInfoSectionLevel.Instance.SetDataLevelAndDataCity(_nowDataLevel, _nowDataLevel.levels[_nowDataLevel.IndexLevel], _nowDataCity, _nowIndexLevel);
        Menu.Instance.SetInformationLevel(_nowDataLevel, _nowDataLevel.levels[_nowDataLevel.IndexLevel], _nowDataCity, _nowIndexLevel);
    }
    /// <summary>
    /// เมือ่ คลิกปุ่ม ลบ
    /// </summary>
    public void OnClickLowIndexLevel() {
        // Does the same as the plus handler: it sends the stored section's current level to both
        // panels again.
        ShowInfoSectionLevel.Instance.SetDataLevelAndDataCity(_nowDataLevel, _nowDataLevel.levels[_nowDataLevel.IndexLevel], _nowDataCity, _nowIndexLevel);
        Menu.Instance.SetInformationLevel(_nowDataLevel, _nowDataLevel.levels[_nowDataLevel.IndexLevel], _nowDataCity, _nowIndexLevel);
    }

    /// <summary>
    /// จบ 1 levels
    /// </summary>
    public void EndGamePlay(bool _succeed) {
        // Success advances the section index. Failure calls StayInLevel, which does nothing.
        // Either way the pool is redrawn with metaLevels, so the stars are refreshed too.
        if (_succeed) {
            this.PassInLevel();
        }
        else {
            this.StayInLevel();
        }
		this.objectPoolSectionLevels.SetInformation(metaLevels.IndexSectionLevels, metaLevels.sectionLevels.Count - 1, this.metaLevels);
    }

    /// <summary>
    /// เปิดถั่ง
    /// </summary>
    public void OpenBin() {
        // Gives every pool entry the active bin, then redraws the layout. Passing null skips the
        // star refresh.
        objectPoolSectionLevels.SetInfoBinForSectionLevel(binManager.ReturnActiveBin(), binManager.ReturnIndexActiveBin());
        objectPoolSectionLevels.SetInformation(metaLevels.IndexSectionLevels, metaLevels.sectionLevels.Count-1, null);
    }


    /// <summary>
    /// ทำให้คลิกด่านได้ในทุกรายละเอียด
    /// </summary>
    public void ActiveClickableAllOnLevel() {
        // Only the "on" section entries are affected.
        objectPoolSectionLevels.ActiveAllClickableOnLevels();
    }
	#endregion
}

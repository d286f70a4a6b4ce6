/*
 * Drives the section info panel and is found lazily as a scene singleton. It relays the
 * InfoLevel_UI_Menu buttons: start calls Menu.StartGame, while upgrade, plus and minus are raised
 * again as this class's own events. When there is not enough energy, it opens a message panel
 * whose OK button tells showerEnergy and then closes the panel. The UI subscriptions are added in
 * LoadingBeforeStartMenu and removed in LoadingBeforeEndGame, so those calls must come in pairs.
 * The showerEnergy gem-shortfall handler follows OnEnable and OnDisable and opens the gem shop.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

public class ShowInfoSectionLevel : MonoBehaviour {
    /// <summary>
    /// Cached instance, filled on the first read of Instance.
    /// </summary>
    private static ShowInfoSectionLevel _refrence;
    public static ShowInfoSectionLevel Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<ShowInfoSectionLevel>();
            }

            return _refrence;
        }
    }


    [SerializeField]
    private ShowerEnergy showerEnergy;
    [SerializeField]
    private Dataset_LevelUp upGradeData;
    /// <summary>
    /// Holds the last level, city and index passed to SetDataLevelAndDataCity.
    /// </summary>
    [SerializeField]
    private MetaLevels.SectionLevels.Level level;
    [SerializeField]
    private DataCity dataCity;
    [SerializeField]
    private int indexLevel;



    [SerializeField]
    private InfoLevel_UI_Menu infoLevel_UI_Menu;

    #region MassageForHaveNotEnergy
    [Header("MassageForHaveNotEnergy")]
    [SerializeField]
    private GameObject objMassageHaveNotEnergy;
    [SerializeField]
    private Clickable_Ui clickable_Ui_PaneMassageNoEnergy_Ok;
    #endregion



    #region Action
    public event Action a_OnClickAddIndexLevelSectionLevel;
    public event Action a_OnClickLowIndexLevelSectionLevel;
    public event Action a_OnClickUpgradeButton;
    #endregion
    private void OnEnable()
    {
        // The gem-shortfall handler is attached only while this component is enabled.
        showerEnergy.a_DonotHaveGemWhenBuy += DonotHaveGemByEnergy;
    }

    private void OnDisable()
    {
        showerEnergy.a_DonotHaveGemWhenBuy -= DonotHaveGemByEnergy;

    }

    /// <summary>
    /// ใส่รายละเอียดความพยายามของด่่าน
    /// </summary>
    public void LoadingBeforeStartMenu() {
        // Each call adds one more handler to each event. Calling it twice without
        // LoadingBeforeEndGame in between would run every handler twice per click.
        infoLevel_UI_Menu.a_onclickStartButton += OnclickStartButton;
        infoLevel_UI_Menu.a_onclickUpgradeButton += OnClickUpgradeButton;
		infoLevel_UI_Menu.a_OnClickAddIndexLevel += OnClickAddIndexSectionLevel;
		infoLevel_UI_Menu.a_OnClickLowIndexLevel += OnClickLowIndexSectionLevel;
        infoLevel_UI_Menu.a_DonotHaveEnergy += DonotHaveEnergyForPlay;

        clickable_Ui_PaneMassageNoEnergy_Ok.a_onClick += OnClickOkInMassageBox;
        // The no-energy message starts hidden.
        SetActiveMassegePanelForNoEnergy(false);
        infoLevel_UI_Menu.LoadingBeforeStartMenu();
    }

    /// <summary>
    /// ใส่รายละเอียดความพยายามของด่านก่อนจบ
    /// </summary>
    public void LoadingBeforeEndGame() {
        clickable_Ui_PaneMassageNoEnergy_Ok.a_onClick -= OnClickOkInMassageBox;
        infoLevel_UI_Menu.a_DonotHaveEnergy -= DonotHaveEnergyForPlay;
        infoLevel_UI_Menu.a_onclickUpgradeButton -= OnClickUpgradeButton;
        infoLevel_UI_Menu.a_onclickStartButton -= OnclickStartButton;
        infoLevel_UI_Menu.a_OnClickAddIndexLevel -= OnClickAddIndexSectionLevel;
        infoLevel_UI_Menu.a_OnClickLowIndexLevel -= OnClickLowIndexSectionLevel;
		
        infoLevel_UI_Menu.LoadingBeforeEndMenu();
    }





    /// <summary>
    /// นำDateด่านและdataเมือง และ indexด่าน เข้าไปแสดงในinfo
    /// </summary>
    /// <param name="_sectionLevels">datasectionlevel</param>
    /// <param name="_level">datalevel</param>
    /// <param name="_indexLevel">indexlevel(section level)</param>
    /// <param name="_dataCity">data city</param>
    public void SetDataLevelAndDataCity(MetaLevels.SectionLevels _sectionLevels,MetaLevels.SectionLevels.Level _level, DataCity _dataCity, int _indexLevel) {
        // Only the level, city and index are stored here. The section is passed straight on to the
        // UI.
        this.level = _level;
        this.dataCity = _dataCity;
        this.indexLevel = _indexLevel;

        infoLevel_UI_Menu.SetInformationLevel(_sectionLevels,level, dataCity, indexLevel);
    }

    /// <summary>
    /// เมือ่คลิกปุ่ม start
    /// </summary>
    public void OnclickStartButton() {
        Menu.Instance.StartGame();
    }


    /// <summary>
    /// เมือ่คลิกปุ่ม upgrade
    /// </summary>
    public void OnClickUpgradeButton() {
        // The event is null when nothing is subscribed, so it is checked before raising.
        if (a_OnClickUpgradeButton != null) {
            a_OnClickUpgradeButton();
        }
    }


    /// <summary>
    /// ไม่มีพลังงานพอที่จะเล่น
    /// </summary>
    public void DonotHaveEnergyForPlay() {
        SetActiveMassegePanelForNoEnergy(true);
    }

    /// <summary>
    /// ปุ่ม เล่น เซฟ shower
    /// </summary>
    public void SetCheckEnergy(bool _bool) {
        infoLevel_UI_Menu.SetCheckEnergy( _bool);
    }

    /// <summary>
    /// เมือ่คลิกปุ่ม บวก
    /// </summary>
    public void OnClickAddIndexSectionLevel() {
        // The plus click is raised only when a listener exists.
        if (a_OnClickAddIndexLevelSectionLevel != null) {
            a_OnClickAddIndexLevelSectionLevel();
        }
    }
    /// <summary>
    /// เมือ่คลิกปุ่ม ลบ
    /// </summary>
    public void OnClickLowIndexSectionLevel() {
        if (a_OnClickLowIndexLevelSectionLevel != null) {
            // The minus click is raised only when a listener exists.
            a_OnClickLowIndexLevelSectionLevel();
        }
    }

    /// <summary>
    /// เมือ่ออกจาก upgrade
    /// </summary>
    public void OnClickExitUpGrade() {
        // Shows the info UI again after leaving the upgrade screen.
        infoLevel_UI_Menu.SetActive(true);
    }




    #region massegePanel
    /// <summary>
    /// set ค่าความเปิด panel
    /// </summary>
    public void SetActiveMassegePanelForNoEnergy( bool _bool) {
        objMassageHaveNotEnergy.SetActive(_bool);

    }
    public void OnClickOkInMassageBox() {
        // Notifies showerEnergy first, then hides the message panel.
        showerEnergy.DonotHaveEnergyforStart();
        SetActiveMassegePanelForNoEnergy(false);
    }
    /// <summary>
    /// เมือ่ไม่มีเแก๊มซื้อ
    /// </summary>
    public void DonotHaveGemByEnergy() {
        // Opens the gem shop through the Core singleton.
        Core.Instance.ActiveGemShop();
    }

    #endregion
}

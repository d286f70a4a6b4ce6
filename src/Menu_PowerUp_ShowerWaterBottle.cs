/*
 * Menu icon for the water bottle power-up. It relays the info panel's button events through its
 * own events, and it passes capacity, timer and button-visibility updates down to that panel.
 * LoadingBeforeStartMenu attaches the click handlers and LoadingBeforeEndMenu detaches them, so
 * the two calls must come in pairs or the handlers pile up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_PowerUp_ShowerWaterBottle : MonoBehaviour
{
    public GameObject obj;
    [Header("PanelShowInfo")]
    public Menu_PowerUp_ShowInfoWaterBottle showInfo;
    [Header("Clickable")]
    public Clickable_Ui clickable;
    [Header("Value")]
    public Text txt_Capecity;
    [Header("Timer")]
    public Text txt_Timer;
    [Header("Obj")]
    [SerializeField] private GameObject objTimer;
    [SerializeField] private GameObject objGet;
    [Header("GetBUtton")]
    [SerializeField] private Menu_WaterBattle_GetButton getButton;

    /// <summary>
    /// Each of these is raised only when it has a subscriber; with none, a click does nothing
    /// beyond its UI effect.
    /// </summary>
    public event System.Action a_OnClickIcon;
    public event System.Action a_OnClickGemInSkipPanel;
    public event System.Action a_OnClickGetButton;
    public event System.Action a_OnClickUpGradeButton;

    public void LoadingBeforeStartMenu()
    {
        showInfo.a_OnClickGetButton += OnClickGetButton;
        getButton.LoadingBeforeStartMenu();
        clickable.a_onClick += OnClick;
        showInfo.a_OnClickUpGrade += OnClickUpGradeButton;
        showInfo.LoadingBeforeStartMenu();
        showInfo.a_OnClickGemInSkipPanel += OnClickGemInSkipPanel;
    }

    public void LoadingBeforeEndMenu()
    {
        showInfo.a_OnClickGetButton -= OnClickGetButton;
        showInfo.a_OnClickUpGrade -= OnClickUpGradeButton;
        getButton.LoadingBeforeEndMenu();
        showInfo.a_OnClickGemInSkipPanel -= OnClickGemInSkipPanel;
        clickable.a_onClick -= OnClick;
        showInfo.LoadingBeforeEndMenu();
    }

    /// <summary>
    /// The info panel is opened before the event is raised, so subscribers see it already active.
    /// </summary>
    public void OnClick()
    {
        showInfo.SetActive(true);
        if (a_OnClickIcon != null)
        {
            a_OnClickIcon();
        }
    }

    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    public void SetInfo(DataWaterBattle _dataWaterBottle)
    {
        showInfo.SetInformation(_dataWaterBottle);
    }

    /// <summary>
    /// The same text goes both to the icon and to the skip panel, where it is passed together with
    /// the raw time value.
    /// </summary>
    public void ShowTimer(int _timeCache,string _textTimeCache)
    {
        txt_Timer.text = _textTimeCache;
        ShowTimerInShowInfo(_timeCache, _textTimeCache);
    }

    public void SetActiveGetButton(bool _bool)
    {
        showInfo.SetActiveGetButton(_bool);
    }

    public void OnClickGetButton()
    {
        if (a_OnClickGetButton != null)
        {
            a_OnClickGetButton();
        }
    }

    public void SetActiveSkipButton(bool _bool)
    {
        showInfo.SetActiveSkipButton(_bool);
    }

    public void OnClickUpGradeButton()
    {
        if (a_OnClickUpGradeButton != null)
        {
            a_OnClickUpGradeButton();
        }
    }

    public void ShowCapecity(int _capecity)
    {
        txt_Capecity.text = _capecity.ToString();
    }

    public void OnClickGemInSkipPanel()
    {
        if (a_OnClickGemInSkipPanel != null)
        {
            a_OnClickGemInSkipPanel();
        }
    }

    public void SetActiveSkipPanel(bool _bool)
    {
        showInfo.SetActiveSkipPanel(_bool);
    }

    /// <summary>
    /// Get and timer objects are exclusive: showing one always hides the other.
    /// </summary>
    public void SetActiveObjGet(bool _bool)
    {
        objGet.SetActive(_bool);
        objTimer.SetActive(!_bool);
    }
    public void ShowTimerInShowInfo(int _timeCache, string _textTimeCache)
    {
        showInfo.SetTimeCacheInSkipPanel(_timeCache,_textTimeCache);
    }
}

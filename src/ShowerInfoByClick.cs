/*
 * Shows an info panel for a Clickable_Ui element, filled from a DataShowerInfoByClick entry chosen
 * by type. In Tap mode, a press toggles the panel. In Hold mode, a press starts a countdown of
 * data.timeClick seconds, Update opens the panel when it runs out, and release hides the panel and
 * cancels the countdown. The click handlers are attached only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowerInfoByClick : MonoBehaviour
{
    public enum TypeActive
    {
        Tap, Hold
    }
    public TypeActive typeActive;
    public Clickable_Ui clickable_Ui;
    public DataShowerInfoByClick data;
    public DataShowerInfoByClick.Type type;
    public Text txt;
    public GameObject objInfo;
    public Image imgeInfo;
    public Animator anObjInfo;
    public string txtCount;
    float Timer;
    bool checktime, isActive;




    private void OnEnable()
    {
        clickable_Ui.a_onClick_Down += OnClickDown;
        clickable_Ui.a_onClick_Up += OnClickUp;
    }
    private void OnDisable()
    {
        clickable_Ui.a_onClick_Down -= OnClickDown;
        clickable_Ui.a_onClick_Up -= OnClickUp;
    }
    private void Update()
    {
        if (checktime == false)
            return;
        Timer -= Time.deltaTime;
        if(Timer <= 0)
        {
            ActiveShowerInfo();
            checktime = false;
            Timer = 0;
        }
    }

    public void LoadingBeforeStartGame()
    {
        isActive = false;
        DeActiveShowerInfo();

        if (anObjInfo == null)
        {
            anObjInfo = objInfo.GetComponent<Animator>();
        }

    }

    public void LoadingBeforeEndGame()
    {

    }

    /// <summary>
    /// A count of 0 means no suffix; any other count is appended to the description text.
    /// </summary>
    public void SetInfo(DataShowerInfoByClick.Type _type, float _count = 0f)
    {
        type = _type;

        if(_count == 0)
        {
            txtCount = string.Empty;
        }
        else
        {
            txtCount = _count.ToString();
        }
    }
    public void OnClickDown()
    {


        if (typeActive == TypeActive.Hold)
        {
            isActive = false;

            Timer = data.timeClick;
            checktime = true;


            return;
        }

        if (typeActive == TypeActive.Tap)
        {
            if (objInfo.activeSelf)
            {
                DeActiveShowerInfo();
                return;

            }
            ActiveShowerInfo();
            return;
        }
    }
    public void OnClickUp()
    {
        if (typeActive == TypeActive.Hold)
        {
            DeActiveShowerInfo();
            return;
        }
    }

    public void SetText()
    {
        // The count and a trailing space follow the description before the text is passed to
        // PersianLang.Instance.GetLines.
        if(txtCount != string.Empty)
            txt.text = PersianLang.Instance.GetLines(data.GetInfo(type).description + txtCount + " ");
        else
            txt.text = PersianLang.Instance.GetLines(data.GetInfo(type).description);

    }

    public void SetImage()
    {
        if (imgeInfo != null)
        {
            imgeInfo.sprite = data.GetInfo(type).img;
        }
    }
    /// <summary>
    /// Text and image are refreshed on every opening, so a change made through SetInfo shows the
    /// next time the panel opens.
    /// </summary>
    public void ActiveShowerInfo()
    {
        SetText();
        SetImage();
   
        
        

        objInfo.SetActive(true);
        isActive = true;
    }
    /// <summary>
    /// Also stops any pending Hold countdown, so a release before the delay keeps the panel closed.
    /// </summary>
    public void DeActiveShowerInfo()
    {
        objInfo.SetActive(false);
        checktime = false;
        Timer = 0;

        if(anObjInfo != null)
        {
            anObjInfo.SetTrigger("DeActive");
        }
    }

   public  bool ReturnIsActive()
    {
        return isActive;
    }
}

/*
 * One pooled world-space progress bar. Active ties it to a point, places it and starts its timer.
 * When the timer ends, the bar runs its stored callback once and returns to the pool by clearing
 * point and isActive. Update switches the timer off whenever the game mood is not Playing. It
 * switches the timer back on once the mood is Playing again while the flag is set.
 */
using UnityEngine;

public class Hud_Loading : MonoBehaviour
{
    [SerializeField] private Ui_WorldSpace_ProgressBar ui_WorldSpace_Progress;
    public event System.Action a_RunEndLoading;
    

    private Point point;
    private bool runEventEndLoading;
    private bool isActive;


    private bool _checkActiveProgressBar;
    private void Update()
    {

        if (ui_WorldSpace_Progress.ReturnActiveTimer())
        {
           if(GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
            {
                _checkActiveProgressBar = true;
                ui_WorldSpace_Progress.SetActiveTimer(false);
            }
        }
        else
        {
            if (_checkActiveProgressBar && GameManager.ReturnMoodGame() == GameManager.MoodGame.Playing)
            {
                ui_WorldSpace_Progress.SetActiveTimer(true);
                _checkActiveProgressBar = false;
            }
        }
    }

    public void Active(Point _point, float _timeEnd, Vector3 _pos, System.Action _action)
    {

        point = _point;

        a_RunEndLoading = _action;
        // The callback runs before SetActive(false), and RunEventEndLoading then nulls it, so a
        // finished bar fires it at most once per call to Active.
        ui_WorldSpace_Progress.Information(_timeEnd, 0f, 1f, 0f, () => { RunEventEndLoading(); SetActive(false); });
        transform.position = _pos;
        SetActive(true);
    }
    public void SetActive(bool _bool)
    {
        runEventEndLoading = false;
        gameObject.SetActive(_bool);

        if (!_bool)
        {
            point = null;
        }

        isActive = _bool;
    }
    public bool ReturnIsActive()
    {
        return isActive;
    }
    public void RunEventEndLoading()
    {
        if (a_RunEndLoading != null)
        {
            a_RunEndLoading();
            a_RunEndLoading = null;

            runEventEndLoading = true;
        }
    }
    public void ChangeTimeEnd(float _value)
    {
        ui_WorldSpace_Progress.ChangeTimeEnd(_value);
    }
    /// <summary>
    /// This hides the object but leaves isActive set, so the pool still treats the bar as busy and
    /// SelectedUnitByObvirexRobot can bring it back.
    /// </summary>
    public void ActiveObvirexRobot()
    {
        if (isActive)
        {
            gameObject.SetActive(false);
        }
    }
    public void SelectedUnitByObvirexRobot()
    {
        if (isActive)
        {
            gameObject.SetActive(true);
        }
    }
    public Point ReturnPoint()
    {
        return point;
    }
}

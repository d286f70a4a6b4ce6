/*
 * Base card for inspecting a vehicle or a person at a Point, with three verdict buttons: red
 * situation, confirmation and troubled. SetPoint stores the point and which role it stands for,
 * and starts the patience progress bar from the unit's data. Each verdict handler raises
 * a_checkCondition, stops unless the game is Playing, reports the verdict to the point and raises
 * its own event with the role from SetType. It then turns on the three "DeActive" button objects
 * and hides the one matching the choice. Update pauses the progress bar while the game mood is not
 * Playing and restarts it when Playing returns.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;

public class ShowInformation : MonoBehaviour
{
    #region Fields & Properties
    public TypeShowInformation typeShowInformation;

    [SerializeField] private GameObject objRedSituation;

    [SerializeField] protected Clickable_Ui B_RedSituation;
    [SerializeField] protected Clickable_Ui B_Confirmation;
    [SerializeField] protected Clickable_Ui B_Trobled;

    [SerializeField] protected Clickable_Ui B_RedSituation_Deactive;
    [SerializeField] protected Clickable_Ui B_Confirmation_DeActive;
    [SerializeField] protected Clickable_Ui B_Trobled_DeActive;

    [SerializeField] protected Ui_WorldSpace_ProgressBar ui_WorldSpace_Progress;

    protected Point point;

    protected bool driverPoint;
    protected bool personBackSeatPoint;
    protected bool carPoint;

    protected Person person;

    public Sfx sfxAccept;
    public Sfx sfxReject;

    /// <summary>
    /// Records that Update itself paused the bar, so that only a bar paused here is restarted and a
    /// bar stopped elsewhere stays stopped.
    /// </summary>
    bool _checkActiveProgressBar;
    bool playDialogPolice;
    #endregion Fields & Properties

    #region Types
    public enum TypeShowInformation
    {
        car,
        driver,
        personBackSeat
    }
    #endregion

    #region Action <ShowInformation, Point>

    public event System.Action<ShowInformation, Unit, Point, bool, bool> a_checkCondition;
    public event System.Action<ShowInformation, Point, TypeShowInformation, bool> a_OnClickButtonConfirmation;
    public event System.Action<ShowInformation, Point, TypeShowInformation, bool> a_OnClickButtonRedSituation;
    public event System.Action<ShowInformation, Point, TypeShowInformation, bool> a_OnClickButtonTrobled;
    #endregion

    #region Main Methods
    private void OnEnable()
    {
    }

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
            if(_checkActiveProgressBar && GameManager.ReturnMoodGame() == GameManager.MoodGame.Playing)
            {
                ui_WorldSpace_Progress.SetActiveTimer(true);
                _checkActiveProgressBar = false;
            }    
        }
    }

    public virtual void LoadingBeforeStartGame()
    {
        ui_WorldSpace_Progress.LoadingBeforeStartGame();
        SetActiveAllButtonDeactive(false);
    }

    public virtual void LoadingBeforeEndGame()
    {
        SetActiveAllButtonDeactive(false);
        SetActive(false);
        ui_WorldSpace_Progress.LoadingBeforeEndGame();
    }

    /// <summary>
    /// Always hides the deactive button objects, so a reopened card starts with no leftover verdict
    /// state.
    /// </summary>
    public virtual void SetActive(bool _active)
    {
        gameObject.SetActive(_active);
        SetActiveAllButtonDeactive(false);
    }

    public void OnClickButtonMatching()
    {
        SetActiveAllButtonDeactive(true);
    }

    public void SetActiveRedSituation (bool _bool)
    {
        objRedSituation.SetActive(_bool);
    }

    /// <summary>
    /// The point is copied before a_checkCondition runs, so the event raised later carries the
    /// point held at click time. Unlike the other two verdicts, this path plays no sound, reports
    /// with false and always asks for dialog.
    /// </summary>
    public virtual void OnClickRedSituation()
    {
        Point _point;
        _point = point;

        a_checkCondition?.Invoke(this, point.ReturnUnit(), point, false, true);

        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
        {
            return;
        }

        point.ReportIsRedSituation(false);

        a_OnClickButtonRedSituation?.Invoke(this, _point, SetType(), true);
        SetActiveAllButtonDeactive(true);
        SetActiveBttnRedSituationDeActive(false);
    }

    public virtual void OnClickConfirmation()
    {
        SoundController.Instance.Play((int)sfxAccept);

        Point _point;
        _point = point;

        a_checkCondition?.Invoke(this, point.ReturnUnit(), point, false, false);

        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
        {
            return;
        }

        // Random.Range with int bounds excludes the upper bound, so the flag is true about half
        // the time. The point receives the opposite of the value sent with the event.
        playDialogPolice = Random.Range(0, 2) == 0;
        point.ReportNoProblem(!playDialogPolice);

        a_OnClickButtonConfirmation?.Invoke(this, _point, SetType(), playDialogPolice);
        SetActiveAllButtonDeactive(true);
        SetActiveBttnConfirmationDeActive(false);
    }

    public virtual void OnClickTrobled()
    {
        SoundController.Instance.Play((int)sfxReject);

        Point _point;
        _point = point;

        a_checkCondition?.Invoke(this, point.ReturnUnit(), point, true, false);

        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
        {
            return;
        }
        // The same coin flip as confirmation, again passing the point the inverse of the event's
        // flag.
        playDialogPolice = Random.Range(0, 2) == 0;
        point.ReportIsProblem(!playDialogPolice);

        a_OnClickButtonTrobled?.Invoke(this, _point, SetType(), playDialogPolice);
        SetActiveAllButtonDeactive(true);
        SetActiveBttnTroubledDeActive(false);
    }

    /// <summary>
    /// The flags are checked in the order car, driver, back seat. If all three are false, the
    /// previous value of typeShowInformation is returned unchanged.
    /// </summary>
    public TypeShowInformation SetType()
    {
        if (carPoint)
        {
            typeShowInformation = TypeShowInformation.car;
        }
        else if (driverPoint)
        {
            typeShowInformation = TypeShowInformation.driver;
        }
        else if (personBackSeatPoint)
        {
            typeShowInformation = TypeShowInformation.personBackSeat;
        }

        return typeShowInformation;
    }
    #endregion Main Methods
    #region Other Methods
    /// <summary>
    /// A null point clears the stored point and leaves the progress bar alone. Otherwise the bar
    /// starts from the unit's patience time, going from 1 to 0, with the unit's pass patience
    /// passed as _t.
    /// </summary>
    public virtual void SetPoint(Point _point, bool _driver, bool _personBackSeat, bool _Vehicle)
    {
        point = _point;
        driverPoint = _driver;
        personBackSeatPoint = _personBackSeat;
        carPoint = _Vehicle;

        if (point != null)
        {
            SetInformationPatience(point.ReturnUnit().ReturnTimePatience(), 1f, 0, point.ReturnUnit().ReturnPassPatience(),null);
        }
    }

    /// <summary>
    /// Hides the card only when it is currently showing that unit.
    /// </summary>
    public void IsProblemInVehicle(Unit _vehicle)
    {
        if(point != null)
        {
            if(point.ReturnUnit() == _vehicle)
            {
                SetActive(false);
            }
        }
    }

    public void SetActiveAllButtonDeactive(bool _bool)
    {
        SetActiveBttnTroubledDeActive(_bool);
        SetActiveBttnConfirmationDeActive(_bool);
        SetActiveBttnRedSituationDeActive(_bool);
    }

    public void SetActiveBttnTroubledDeActive(bool _bool)
    {
        B_Trobled_DeActive.SetActive(_bool);
    }

    public void SetActiveBttnConfirmationDeActive(bool _bool)
    {
        B_Confirmation_DeActive.SetActive(_bool);
    }

    public void SetActiveBttnRedSituationDeActive(bool _bool)
    {
        B_RedSituation_Deactive.SetActive(_bool);
    }

    public void SetInformationPatience(float _timeEnd, float _startValue, float _targetValue, float _t, System.Action _action)
    {
        ui_WorldSpace_Progress.Information(_timeEnd, _startValue, _targetValue, _t, _action);
    }

    public void FullAndStopPatience()
    {
        ui_WorldSpace_Progress.FullAndStop();
    }

    public Point ReturnPoint()
    {
        return point;
    }
    #endregion
}

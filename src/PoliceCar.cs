/*
 * Drives a police car that chases an escaping Unit along three legs and reports whether it was
 * caught. EscapingUnit shows the exclamation mark and, with auto on, starts the chase at once;
 * otherwise the chase starts only when a caller invokes SetInformationEscapeVehicle. The chase
 * runs MoveForChangeDirection, then ChangeDirection, then FollowEscapeVehicle, each leg a Move
 * lerp whose completion callback starts the next. The last callback picks a dialog, reports the
 * result and puts the car back at its start. Each Move step is forwarded to the Vehicle through
 * SetInformationForVehicle.
 */
using System;
using static LantaLin.SpecialData.Sound;
using UnityEngine;

public class PoliceCar : MonoBehaviour
{
    [SerializeField] private Clickable clickable;
    [SerializeField] private LayerSetting layerSetting;
    [SerializeField] private ExclamationMark exclamationMark;
    [SerializeField] private Vehicle policeVehicle;


    [Header("move")]
    [SerializeField] private Move move;
    [SerializeField] private float timeArriveTarget;
    [SerializeField] private float timeArrive_firstTarget;
    [SerializeField] private float timeArrive_SecondTarget;
    [SerializeField] private float timeArrive_thirdTarget;
    [SerializeField] private Vector3 target;
    [SerializeField] private Vector3 firstTarget;
    [SerializeField] private Vector3 SecondTarget;
    [SerializeField] private Vector3 thirdTarget;

    [SerializeField] private int level;

    [Header("Dialog")]
    public Dialogs dialog_AccusedEscapes;
    public Dialogs dialog_arrest;

    [Header("Sound")]
    public Sfx sfxExclamation;
    public Sfx sfxActive;

    public event Action a_OnClickUp;
    private Unit unit;
    private Vector3 firstPos;
    public bool auto;

    public event Action a_DonotFollowEscapeUnit;

    /// <summary>
    /// Caches the start position used to reset after a chase, and clears auto so the booster has to
    /// be turned on again each game; the handlers added here are removed in LoadingBeforeEndGame.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        exclamationMark.LoadingBeforeStartGame();
        clickable.a_OnClickUp += OnClickUp;
        firstPos = transform.position;
        layerSetting.SetFirstOrderLayer();
        move.a_moveToWard += SetInformationForVehicle;
        auto = false;
    }


    public void LoadingBeforeEndGame()
    {
        exclamationMark.LoadingBeforeEndGame();
        clickable.a_OnClickUp -= OnClickUp;
        move.a_moveToWard -= SetInformationForVehicle;
    }

    public void SetInformation(int _level)
    {
        SetLevel(_level);
    }

    /// <summary>
    /// With auto on, the car cannot be clicked, since chases then start by themselves.
    /// </summary>
    public void StartGame()
    {
        if (auto)
        {
            clickable.SetEnableCollider(false);
        }
    }

    public void OnClickUp()
    {
        a_OnClickUp?.Invoke ();
    }

    public void SetLevel(int _level)
    {
        level = _level;
    }

    /// <summary>
    /// The collider stays off for the whole chase and is re-enabled in the final callback.
    /// </summary>
    public void SetInformationEscapeVehicle(Unit _vehicle, Action<bool> _a_EndMission)
    {
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfxActive);

        unit = _vehicle;
        clickable.SetEnableCollider(false);
        // firstTarget keeps only its x and takes y and z from the car, e.g. (5,9,0) with the car
        // at (1,2,0) becomes (5,2,0); the field is overwritten, so later chases start from the new
        // value.
        firstTarget = new Vector3(firstTarget.x, transform.position.y, transform.position.z);

        MoveForChangeDirection(() =>
        {

            if (CheckResult())//Caught
            {
                PlayDialogs(dialog_arrest);
            }
            else//Missed
            {
                PlayDialogs(dialog_AccusedEscapes);


            }
            // CheckResult is evaluated a second time here; it still sees the unit, because unit is
            // cleared only further down.
            _a_EndMission?.Invoke(CheckResult());
            move.ChangeDirection();
            // Snaps back to the position cached at loading instead of driving there.
            transform.position = firstPos;
            clickable.SetEnableCollider(true);

            unit = null;
        });
        // Runs as soon as the chase starts, because the callback above runs only after the last
        // leg.
        exclamationMark.SetActive(false);
    }

    /// <summary>
    /// Only target's x is used; y and z come from the car, like firstTarget in a chase.
    /// </summary>
    public void Movement(Action _actionEndMove)
    {
        Vector3 target = new Vector3(this.target.x, transform.position.y, transform.position.z);
        layerSetting.SetFirstOrderLayer();
        move.SetInformationForAutoMoveByLerp(transform.position, target, timeArriveTarget, _actionEndMove);
        move.ChangeDirection();
        move.SetPermissionAutoMoveByLerp(true);
    }

    public void FollowEscapeVehicle(Action _actionEndMove)
    {
        Vector3 target = thirdTarget;
        layerSetting.SetFirstOrderLayer();
        move.SetInformationForAutoMoveByLerp(transform.position, target, timeArriveTarget, _actionEndMove);
        move.SetPermissionAutoMoveByLerp(true);
    }
    public void MoveForChangeDirection(Action _actionEndMove)
    {
        Vector3 target = firstTarget;
        layerSetting.SetFirstOrderLayer();
        move.SetInformationForAutoMoveByLerp(transform.position, target, timeArrive_firstTarget, () =>
        {
            ChangeDirection(_actionEndMove);
        });
        move.SetPermissionAutoMoveByLerp(true);
    }

    public void ChangeDirection(Action _actionEndMove)
    {
        Vector3 target = SecondTarget;
        layerSetting.ChangeLayer(true);
        move.SetInformationForAutoMoveByLerp(transform.position, target, timeArrive_SecondTarget, () =>
        {
            FollowEscapeVehicle(_actionEndMove);
        });
        move.ChangeDirection();
        move.SetPermissionAutoMoveByLerp(true);

    }

    /// <summary>
    /// Caught when auto is on or when the unit's rank is below level, e.g. level 3 catches rank 2
    /// but misses rank 3 or 4. With auto off it needs unit to be set, so it is only valid during a
    /// chase.
    /// </summary>
    public bool CheckResult()
    {
        if (auto)
        {
            return true;
        }

        if (unit.ReturnRank() >= level)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// The mark and sound play even when auto is off and AutoCar does nothing.
    /// </summary>
    public void EscapingUnit(Unit _vehicle, Action<bool> _EndMission)
    {
        AutoCar(_vehicle, _EndMission);
        exclamationMark.SetActive(true);
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfxExclamation);
    }

    /// <summary>
    /// Only hides the mark and raises the event; it does not touch a chase that is already moving.
    /// </summary>
    public void EscapedUnit()
    {
        exclamationMark.SetActive(false);
        a_DonotFollowEscapeUnit?.Invoke();
    }

    public void ActiveAuto_Booster()
    {
        auto = true;
    }

    public void AutoCar(Unit _vehicle, Action<bool> _EndMission)
    {
        if (auto)
        {
           SetInformationEscapeVehicle(_vehicle, _EndMission);
        }
    }

    /// <summary>
    /// Matches the signature of a_moveToWard, so Move can feed each step's positions and time into
    /// the vehicle.
    /// </summary>
    public void SetInformationForVehicle(float _firstPos, float _targetPos, float _deltaTime)
    {
        policeVehicle.SetInformationMove(_firstPos, _targetPos, _deltaTime);
    }

    public void PlayDialogs(Dialogs _dialog)
    {
        Dalsaza.Client.Sound.SoundController.Instance.PlayDialog ((int)_dialog);
    }

    public Unit ReturnUnit()
    {
        return unit;
    }

    public float ReturnTimeArriveTarget()
    {
        return timeArriveTarget;
    }
    public bool ReturnAuto()
    {
        return auto;
    }

}

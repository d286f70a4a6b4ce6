/*
 * Controls the robot power-up that inspects one Unit. Clicks from a world Clickable or a UI button
 * raise click events. UseAndSetInformation spends one unit of currency and caches the Unit's point
 * data, and DoCheck turns that data into a red, corrupted or confirmed event. ActiveObvirexRobot
 * and SelectedUnit hide and restore the button and drive a three-stage sound through nowSfx.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ObvirexRobat_PowerUp : MonoBehaviour {

    /// <summary>
    /// Either input may be unassigned; OnEnable and OnDisable hook up only the ones that are set.
    /// </summary>
    [SerializeField]
    private Clickable clickable;
    [SerializeField]
    private Clickable_Ui clickable_Ui;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    [SerializeField]
    private Unit checkUnit;

    private PointsManager.InformationPoints infoPoints;
    private PointsManager.InformationSpecialPoints infoSpecialPoints;
    private bool isActive;
    private bool busy;

    [Header("Sound")]
    public LantaLin.SpecialData.Sound.Sfx clickDeron;
    public LantaLin.SpecialData.Sound.Sfx activeDeron;
    public LantaLin.SpecialData.Sound.Sfx doingTaskDeron;
    public LantaLin.SpecialData.Sound.Sfx deactiveDeron;
    /// <summary>
    /// The sound currently playing in the robot's sequence; ActiveSound checks it to tell whether
    /// SelectedUnit has already moved on.
    /// </summary>
    private LantaLin.SpecialData.Sound.Sfx nowSfx;

    private DataPowerUps dataObvirexRobot;

    public event Action a_OnClickUp;
    public event Action a_OnClickDown;
    public event Action< Unit, Point> a_IsRedSituationUnit;
    public event Action<Unit, Point> a_IsCorruptedSituationUnit;
    public event Action<Unit> a_IsConfirmationUnit;

    private void OnEnable() {
        if (clickable != null) {
            clickable.a_OnClickDown += OnClickDown;
            clickable.a_OnClickUp += OnClickUp;
        }

        if(clickable_Ui != null) {
            clickable_Ui.a_onClick += OnClickUp;
        }
    }

    private void OnDisable() {
        if (clickable != null) {
            clickable.a_OnClickDown -= OnClickDown;
            clickable.a_OnClickUp -= OnClickUp;
        }

        if (clickable_Ui != null) {
            clickable_Ui.a_onClick -= OnClickUp;
        }
    }

    public void LoadingBeforeStartGame() {
        SetBusy(false);
        showerInfo.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame() {
        showerInfo.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool) {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }

    /// <summary>
    /// Spends one unit of the ObvirexRobot entry's currency and sends a GameAnalytics design event
    /// built as "Level:PowerUp:" + type + ":Success".
    /// </summary>
    public void UseAndSetInformation(DataPowerUps _dataPowerUps, Unit _unit) {
        dataObvirexRobot = _dataPowerUps;
        CurrencyManager.Instance.UseCurrency(_dataPowerUps.ObvirexRobot.currencyName, 1);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Level:PowerUp:"+ _dataPowerUps.ObvirexRobot.currencyName.type.ToString() + ":Success");
        checkUnit = _unit;
        // DoCheck and both helpers read only these cached fields and checkUnit, so this method
        // must run before them.
        infoPoints = checkUnit.ReturnInfoPoints();
        infoSpecialPoints = checkUnit.ReturnInfoSpecialPoints();
    }

    /// <summary>
    /// A red situation outranks corruption, so a Unit with both raises only a_IsRedSituationUnit.
    /// a_IsConfirmationUnit fires only when neither check finds a Point.
    /// </summary>
    public void DoCheck() {
        Point point_redSituation;
        Point point_Corrupted;

        if (DoCheckRedSituation(out point_redSituation)) {
            if(a_IsRedSituationUnit != null) {
                a_IsRedSituationUnit(checkUnit, point_redSituation);
            }
        }
        else if (DoCheckCorrupted(out point_Corrupted)) {
            if (a_IsCorruptedSituationUnit != null) {
                a_IsCorruptedSituationUnit(checkUnit, point_Corrupted);
            }
        }
        else {
            if (a_IsConfirmationUnit != null) {
                a_IsConfirmationUnit(checkUnit);
            }
        }

    }

    /// <summary>
    /// Checks the points in a fixed order (plaque, driver, back seat, trunk, inquiry, dog) and
    /// returns the first corrupted one. A point whose active flag is off is skipped even when
    /// corrupted. If the driver and the trunk are both corrupted, the driver Point is returned.
    /// </summary>
    public bool DoCheckCorrupted(out Point _point) {
        if (infoPoints.activePointPlaque) {
            if (infoPoints.ObjectivePlaque.IsCorrupted) {
                _point = checkUnit.ReturnPointManager().ReturnPointPlaque();
                return true;
            }
        }
        if (infoPoints.activePointDriver) {
            if (infoPoints.ObjectiveDriver.IsCorrupted) {
                _point = checkUnit.ReturnPointManager().ReturnPointDriver();
                return true;
            }
        }
        if (infoPoints.activePointBackSeat) {
            if (infoPoints.ObjectivePersonBackSeat.IsCorrupted) {
                _point = checkUnit.ReturnPointManager().ReturnPointPersonBackSeat();
                return true;
            }
        }
        if (infoPoints.activePointTrunk) {
            if (infoPoints.ObjectiveTrunk.IsCorrupted) {
                _point = checkUnit.ReturnPointManager().ReturnPointTrunk();
                return true;
            }
        }
        if (infoPoints.activePointInqure) {
            if (infoPoints.ObjectiveInquire.IsCorrupted) {
                _point = checkUnit.ReturnPointManager().ReturnPointInquiry();
                return true;
            }
        }
        if (infoPoints.activePointDog) {
            if (infoPoints.ObjectiveDog.IsCorrupted) {
                _point = checkUnit.ReturnPointManager().ReturnPointDog();
                return true;
            }
        }

        // No active point is corrupted. The out parameter must still be assigned, so it is set to
        // null.
        _point = null;

        return false;
    }

    /// <summary>
    /// The order here is back seat, then driver, then plaque, which differs from the corruption
    /// order. Only these three points are checked, and no active flag is consulted.
    /// </summary>
    public bool DoCheckRedSituation(out Point _point) {
        if (infoSpecialPoints.redSituationPointBackSeat) {
            _point = checkUnit.ReturnPointManager().ReturnPointPersonBackSeat();
            return true;
        }
        else if (infoSpecialPoints.redSituationPointDriver) {
            _point = checkUnit.ReturnPointManager().ReturnPointDriver();
            return true;
        }
        else if (infoSpecialPoints.redSituationPointPlaque) {
            _point = checkUnit.ReturnPointManager().ReturnPointPlaque();
            return true;
        }

        _point = null;
        return false;
    }

    public void OnClickDown() {
        if(a_OnClickDown != null) {
            a_OnClickDown();
        }
    }

    public void OnClickUp() {
        if (!showerInfo.ReturnIsActive()) {
            Dalsaza.Client.Sound.SoundController.Instance.Play((int)clickDeron);
            if (a_OnClickUp != null) {
                a_OnClickUp();
            }
        }
    }

    #region Sound
    /// <summary>
    /// Plays the start sound and, after 0.94 s, swaps to the working sound, but only if nowSfx
    /// still holds the start sound. If SelectedUnit ran during the wait, the swap is skipped.
    /// </summary>
    public IEnumerator ActiveSound() {
        nowSfx = activeDeron;
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)nowSfx);

        yield return new WaitForSeconds(0.94f);

        if(nowSfx == activeDeron) {

            Dalsaza.Client.Sound.SoundController.Instance.Stop((int)nowSfx);
            nowSfx = doingTaskDeron;
            Dalsaza.Client.Sound.SoundController.Instance.Play((int)nowSfx);
        }
    }

    #endregion

    public void ActiveObvirexRobot() {
        // Runs on the SoundController because this GameObject is deactivated just below, and Unity
        // stops coroutines on inactive objects.
        Dalsaza.Client.Sound.SoundController.Instance.StartCoroutine(ActiveSound());
        // Records visibility before hiding, so SelectedUnit can put the button back exactly as it
        // was.
        isActive = false;
        if (gameObject.activeSelf) {
            isActive = true;
        }
        gameObject.SetActive(false);
    }

    public void SelectedUnit() {
        // Stops both the current sound and the start sound, in case the 0.94 s swap has not
        // happened yet, before playing the stop sound.
        Dalsaza.Client.Sound.SoundController.Instance.Stop((int)nowSfx);
        Dalsaza.Client.Sound.SoundController.Instance.Stop((int)activeDeron);
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)deactiveDeron);
        nowSfx = deactiveDeron;
        gameObject.SetActive(isActive);
    }

    public void SetBusy(bool _bool) {
        busy = _bool;
    }

    public DataPowerUps ReturnDataObvirexRobot() {
        return dataObvirexRobot;
    }

    public bool ReturnBusy() {
        return busy;
    }
}

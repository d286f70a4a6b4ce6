/*
 * Routes clicks on a vehicle's inspection points to the police officer, the soldiers and the dog,
 * and opens the matching HUD pages when they finish. Plaque, driver and back-seat clicks go
 * through SoliderManager.CallPolice. On a true result they show an information page, deactivate
 * the point and hand it to PowerUpManager. Trunk, inquire and dog clicks send a dedicated soldier,
 * then start a HUD loading bar. When the bar completes it ends the task, sends the soldier back,
 * records an achievement and ends the search.
 */
using System;
using UnityEngine;
using static AchivmentsData;

public class EventManager : MonoBehaviour
{

    /// <summary>
    /// Cached scene instance. Awake sets it, and Instance falls back to a scene search while it is
    /// still null, for example when another object's Awake asks first.
    /// </summary>
    private static EventManager _refrence;
    /// <summary>
    /// Receives each point whose police check succeeded, so the matching information card can be
    /// filled.
    /// </summary>
    [SerializeField] private PowerUpManager powerUpManager;
    public static EventManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<EventManager>();
            }
            return _refrence;
        }
    }
    /// <summary>
    /// Random choice made on each driver or back-seat click. It is passed to CallPolice and read
    /// again when the callback runs, and the unit's own greeting plays only when it is false.
    /// </summary>
    private bool PlayDialogPolice;
    #region References
    /// <summary>
    /// These resolve each manager's Instance on every access rather than storing it in a field.
    /// </summary>
    private SoliderManager soliderManager => SoliderManager.Instance;
    private UnitManager vehicleManager => UnitManager.Instance;
    private Ui ui => Ui.Instance;
    #endregion
    #region unity function
    private void Awake()
    {
        _refrence = this;
    }
    #endregion

    public void LoadingBeforeLoadGame()
    {

    }
    public void LoadingBeforeLoadCity()
    {

    }
    public void LoadingBeforeStartGame1()
    {

    }
    public void LoadingBeforeStartGame()
    {

    }
    public void LoadingBeforeEndGame()
    {

    }

    #region method For : Do when click down of the type specific Point

    public void ClickDown_PointPlaque()
    {
    }
    public void ClickDown_PointDriver()
    {
    }
    public void ClickDown_PointBackSeat()
    {
    }
    public void ClickDown_PointTrunk()
    {

    }
    public void ClickDown_PointInquire()
    {

    }
    public void ClickDown_PointDog()
    {

    }
    #endregion

    #region method for : when click up on the point : for do the action for each Point

    public void ClickUp_PointPlaque(Point _point)
    {
        // A click while the police officer is busy is ignored, and unlike the soldier points no
        // arrow hint is shown.
        if (soliderManager.ReturnIsBusyPoliceMan()) return;

        // Here the last argument is always true, while the driver and back-seat handlers pass
        // their random flag. Only a true result shows the car page; otherwise the point stays
        // active and can be clicked again.
        soliderManager.CallPolice(_point, result =>
        {
            if (result)
            {
                ui.SetActiveInformationCarPage_hud(_point, true);
                _point.DeActive();
                powerUpManager.SetInformationPoint_CarCard(_point);
            }
        }, true);
    }
    public void ClickUp_PointDriver(Point _point)
    {
        if (soliderManager.ReturnIsBusyPoliceMan()) return;

        // Range(0, 2) on integers returns 0 or 1, so the flag is true about half the time.
        PlayDialogPolice = UnityEngine.Random.Range(0, 2) == 0 ? true : false;

        soliderManager.CallPolice(_point, _result =>
        {
            if (_result)
            {
                if (PlayDialogPolice == false)
                {
                    // This passes true, where the back-seat handler passes false.
                    _point.ReturnUnit().PlayHiDialog(true);
                }

                ui.SetActiveInformationDriverPage_hud(_point, true);
                _point.DeActive();
                // Driver and back-seat checks both feed the identification card, not the car card.
                powerUpManager.SetInformationPoint_IdentificationCard(_point);
            }
        }, PlayDialogPolice);
    }
    public void ClickUp_PointBackSeat(Point _point)
    {
        if (soliderManager.ReturnIsBusyPoliceMan()) return;

        PlayDialogPolice = UnityEngine.Random.Range(0, 2) == 0 ? true : false;

        soliderManager.CallPolice(_point, _result =>
        {
            if (_result)
            {
                if (PlayDialogPolice == false)
                {
                    _point.ReturnUnit().PlayHiDialog(false);
                }

                ui.SetActiveInformationPersonBackSeatPage_hud(_point, true);
                _point.DeActive();
                powerUpManager.SetInformationPoint_IdentificationCard(_point);
            }
        }, PlayDialogPolice);
    }
    public void ClickUp_PointTrunk(Point _point)
    {
        // Each soldier serves one point kind. If the trunk soldier is busy, the arrow hand points
        // at it and the click does nothing else.
        if (soliderManager.IsBusySolider(soliderManager.ReturnSoliderCheckTrunk()))
        {
            MarksManager.Instance.ActiveArrowHand(soliderManager.ReturnPosSoldier(soliderManager.ReturnSoliderCheckTrunk()));
            return;
        }
        // The if has no braces, so it guards only the CallSolider call. DoCheckPoint below runs on
        // every click that passes the busy check, including one where a check already started.
        if (_point.ReturnStartCheck() == false)
            soliderManager.CallSolider(soliderManager.ReturnSoliderCheckTrunk(), _point, _result =>
            {
                // The point can be deactivated between the call and the callback; in that case no
                // loading bar starts and none of the cleanup runs.
                if (_point.IsActive())
                {
                    _point.DeActive();
                    // The bar uses this soldier's check time and sits at the point's position. Its
                    // completion callback performs the cleanup.
                    ui.ActiveLoading_hud(_point, soliderManager.ReturnTimeCheck(soliderManager.ReturnSoliderCheckTrunk()), _point.ReturnPos(), () =>
                    {
                        MarksManager.Instance.DeActiveArrowHand(soliderManager.ReturnPosSoldier(soliderManager.ReturnSoliderCheckTrunk()));
                        // The point's corrupted flag is read here, before
                        // CheckCorruptedBySoldier(false) changes the point on the next line.
                        soliderManager.EndTaskSolider(_point.ReturnUnit(), soliderManager.ReturnSoliderCheckTrunk(), false, true, _point.ReturnIsCorrupted());
                        _point.CheckCorruptedBySoldier(false);
                        soliderManager.DoNullPointSolider(soliderManager.ReturnSoliderCheckTrunk());
                        soliderManager.BackToFirstPosSolider(soliderManager.ReturnSoliderCheckTrunk());
                        GameManager.Instance.AddAchivment(TypeAchivment.CheckTrunk, 1);
                        GameManager.Instance.EndSearchSoldier();
                    });
                }
            }, false);
        _point.DoCheckPoint();
    }
    public void ClickUp_PointInquire(Point _point)
    {
        // Same flow as the trunk handler, but with the inquire soldier and the CheckInquire
        // achievement.
        if (soliderManager.IsBusySolider(soliderManager.ReturnSoliderInquire()))
        {
            MarksManager.Instance.ActiveArrowHand(soliderManager.ReturnPosSoldier(soliderManager.ReturnSoliderInquire()));
            return;
        }
        if (_point.ReturnStartCheck() == false)
            soliderManager.CallSolider(soliderManager.ReturnSoliderInquire(), _point, _result =>
            {
                if (_point.IsActive())
                {
                    _point.DeActive();
                    ui.ActiveLoading_hud(_point, soliderManager.ReturnTimeCheck(soliderManager.ReturnSoliderInquire()), _point.ReturnPos(), () =>
                    {
                        MarksManager.Instance.DeActiveArrowHand(soliderManager.ReturnPosSoldier(soliderManager.ReturnSoliderInquire()));
                        soliderManager.EndTaskSolider(_point.ReturnUnit(), soliderManager.ReturnSoliderInquire(), false, true, _point.ReturnIsCorrupted());
                        _point.CheckCorruptedBySoldier(false);
                        soliderManager.DoNullPointSolider(soliderManager.ReturnSoliderInquire());
                        soliderManager.BackToFirstPosSolider(soliderManager.ReturnSoliderInquire());
                        GameManager.Instance.AddAchivment(TypeAchivment.CheckInquire, 1);
                        GameManager.Instance.EndSearchSoldier();
                    });
                }
            }, false);
        _point.DoCheckPoint();
    }
    public void ClickUp_PointDog(Point _point)
    {
        // Same flow again, with the dog and the CheckDog achievement.
        if (soliderManager.IsBusySolider(soliderManager.ReturnDog()))
        {
            MarksManager.Instance.ActiveArrowHand(soliderManager.ReturnPosSoldier(soliderManager.ReturnDog()));
            return;
        }
        if (_point.ReturnStartCheck() == false)
            soliderManager.CallSolider(soliderManager.ReturnDog(), _point, _result =>
            {
                if (_point.IsActive())
                {
                    _point.DeActive();
                    ui.ActiveLoading_hud(_point, soliderManager.ReturnTimeCheck(soliderManager.ReturnDog()), _point.ReturnPos(), () =>
                    {
                        MarksManager.Instance.DeActiveArrowHand(soliderManager.ReturnPosSoldier(soliderManager.ReturnDog()));
                        soliderManager.EndTaskSolider(_point.ReturnUnit(), soliderManager.ReturnDog(), false, true, _point.ReturnIsCorrupted());
                        _point.CheckCorruptedBySoldier(false);
                        soliderManager.DoNullPointSolider(soliderManager.ReturnDog());
                        soliderManager.BackToFirstPosSolider(soliderManager.ReturnDog());
                        GameManager.Instance.AddAchivment(TypeAchivment.CheckDog, 1);
                        GameManager.Instance.EndSearchSoldier();
                    });
                }
            }, false);
        _point.DoCheckPoint();
    }

    /// <summary>
    /// Identical in body to the three methods that follow. Each passes the unit to
    /// SoliderManager.DonotWork and then to the UI's problem display, so a change to one does not
    /// reach the others.
    /// </summary>
    public void ReportProblemInVehicle(Unit _vehicle)
    {
        soliderManager.DonotWork(_vehicle);
        ui.IsProblemInVehicle(_vehicle);
    }
    public void ReportRedSituationInVehicle(Unit _vehicle)
    {
        soliderManager.DonotWork(_vehicle);
        ui.IsProblemInVehicle(_vehicle);
    }
    public void Misdiagnosis(Unit _vehicle)
    {
        soliderManager.DonotWork(_vehicle);
        ui.IsProblemInVehicle(_vehicle);
    }
    public void DoNotWork_SelectedByRobot(Unit _unit)
    {
        soliderManager.DonotWork(_unit);
        ui.IsProblemInVehicle(_unit);
    }
    public void ActiveSpecialInspection()
    {
        // Passes zero as the new time for every loading bar currently active in the HUD.
        ui.ChangeTimeAllActiveLoadingInHud(0);
    }
    #endregion
}

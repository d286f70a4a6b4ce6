/*
 * Coordinates the six inspection spots of a stopped vehicle, held as serialized Point references.
 * It subscribes to their report events, gives each one the shared unit, feeds them per-round
 * objectives and red-situation flags, and relays their reports through its own events.
 * LoadingBeforeStartGame must run first: it subscribes, initializes each spot, assigns the unit
 * and hides this object. GetInformationPoints and GetInformationSpecialPoints then configure a
 * round, and LoadingBeforeEndGame removes the subscriptions. A problem or red-situation report
 * switches every active spot off before it is forwarded. A no-problem report is forwarded and then
 * checked against all six spots to detect completion.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointsManager : MonoBehaviour
{
    /// <summary>
    /// Shared unit that SetVehiclePoints hands to every spot.
    /// </summary>
    [SerializeField]
    private Unit unit;

    /// <summary>
    /// The six spot references are used without null checks everywhere, so each must be assigned in
    /// the Inspector; a missing one throws at its first subscription.
    /// </summary>
    [SerializeField]
    private Point plaque;
    [SerializeField]
    private Point driver;
    [SerializeField]
    private Point backSeat;
    [SerializeField]
    private Point trunk;
    [SerializeField]
    private Point inquire;
    [SerializeField]
    private Point dog;

    /// <summary>
    /// A new list is built on every ReturnActivePoint call; because the field is serialized, the
    /// last result shows in the Inspector.
    /// </summary>
    [SerializeField]
    private List<Point> pointsActive;

    /// <summary>
    /// Raised after every active spot has been switched off; it carries the reporting spot and its
    /// two flags unchanged.
    /// </summary>
    public event System.Action<Point, bool, bool> a_ReportIsProblemInPoint;
    /// <summary>
    /// Raised after the same full shutdown as a problem report, with the spot and flags passed
    /// through.
    /// </summary>
    public event System.Action<Point, bool, bool> a_ReportIsRedSituationPoint;
    /// <summary>
    /// Raised only when a no-problem report arrives and all six spots then return true from
    /// ReturnEndCheck; inactive spots count too.
    /// </summary>
    public event System.Action a_CheckedAllPoints;
    /// <summary>
    /// Raised for every no-problem report, before the completion check runs.
    /// </summary>
    public event System.Action<Point, bool> a_ReportIsNotProblemInPoint;

    public void LoadingBeforeStartGame()
    {
        //Suscripcion general a todos los puntos
        plaque.a_ReportNoProblem += ReportNoProblemInPoint;
        driver.a_ReportNoProblem += ReportNoProblemInPoint;
        backSeat.a_ReportNoProblem += ReportNoProblemInPoint;
        trunk.a_ReportNoProblem += ReportNoProblemInPoint;
        inquire.a_ReportNoProblem += ReportNoProblemInPoint;
        dog.a_ReportNoProblem += ReportNoProblemInPoint;

        // Every spot routes problem reports to one shared handler; the Point argument tells
        // listeners which spot reported.
        plaque.a_ReportIsProblem += ReportIsProblemInPoint;
        driver.a_ReportIsProblem += ReportIsProblemInPoint;
        backSeat.a_ReportIsProblem += ReportIsProblemInPoint;
        trunk.a_ReportIsProblem += ReportIsProblemInPoint;
        inquire.a_ReportIsProblem += ReportIsProblemInPoint;
        dog.a_ReportIsProblem += ReportIsProblemInPoint;

        // Only plaque, driver and back seat are wired for red-situation reports, matching the
        // three flags in InformationSpecialPoints.
        plaque.a_ReportIsRedSituation += ReportIsRedSituationPoint;
        driver.a_ReportIsRedSituation += ReportIsRedSituationPoint;
        backSeat.a_ReportIsRedSituation += ReportIsRedSituationPoint;

        // Each spot initializes after the manager has subscribed, so any report raised during its
        // setup already reaches the handlers.
        plaque.LoadingBeforeStartGame();
        driver.LoadingBeforeStartGame();
        backSeat.LoadingBeforeStartGame();
        trunk.LoadingBeforeStartGame();
        inquire.LoadingBeforeStartGame();
        dog.LoadingBeforeStartGame();

        // The unit is handed over after the spots initialize, and then the whole group is hidden
        // until a round turns it on.
        SetVehiclePoints();

        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {
        // Handlers must be removed with the same method groups added in LoadingBeforeStartGame;
        // removing one that was never added does nothing, so a second call does not throw.
        plaque.a_ReportNoProblem -= ReportNoProblemInPoint;
        driver.a_ReportNoProblem -= ReportNoProblemInPoint;
        backSeat.a_ReportNoProblem -= ReportNoProblemInPoint;
        trunk.a_ReportNoProblem -= ReportNoProblemInPoint;
        inquire.a_ReportNoProblem -= ReportNoProblemInPoint;
        dog.a_ReportNoProblem -= ReportNoProblemInPoint;

        plaque.a_ReportIsProblem -= ReportIsProblemInPoint;
        driver.a_ReportIsProblem -= ReportIsProblemInPoint;
        backSeat.a_ReportIsProblem -= ReportIsProblemInPoint;
        trunk.a_ReportIsProblem -= ReportIsProblemInPoint;
        inquire.a_ReportIsProblem -= ReportIsProblemInPoint;
        dog.a_ReportIsProblem -= ReportIsProblemInPoint;

        plaque.a_ReportIsRedSituation -= ReportIsRedSituationPoint;
        driver.a_ReportIsRedSituation -= ReportIsRedSituationPoint;
        backSeat.a_ReportIsRedSituation -= ReportIsRedSituationPoint;

        // Spots are shut down after unsubscribing, so reports raised during their teardown no
        // longer reach this manager.
        plaque.LoadingBeforeEndGame();
        driver.LoadingBeforeEndGame();
        backSeat.LoadingBeforeEndGame();
        trunk.LoadingBeforeEndGame();
        inquire.LoadingBeforeEndGame();
        dog.LoadingBeforeEndGame();
    }

    public void SetActive(bool _active)
    {
        // Toggles this manager's GameObject; DeActiveAllPoints, OnClickObvirexRobot and
        // SelectedUnit_ObvirexRobot use the same switch.
        gameObject.SetActive(_active);
    }

    public void GetInformationPoints(InformationPoints _data)
    {
        // Each spot gets its on/off flag and its objective as a pair; the struct field names are
        // read as they stand, including activePointInqure.
        plaque.SetActive(_data.activePointPlaque, _data.ObjectivePlaque);
        driver.SetActive(_data.activePointDriver, _data.ObjectiveDriver);
        backSeat.SetActive(_data.activePointBackSeat, _data.ObjectivePersonBackSeat);
        trunk.SetActive(_data.activePointTrunk, _data.ObjectiveTrunk);
        inquire.SetActive(_data.activePointInqure, _data.ObjectiveInquire);
        dog.SetActive(_data.activePointDog, _data.ObjectiveDog);
    }

    public void GetInformationSpecialPoints(InformationSpecialPoints _data)
    {
        // Only three spots take red-situation flags; trunk, inquire and dog are left untouched
        // here.
        plaque.SetRedSituation(_data.redSituationPointPlaque);
        driver.SetRedSituation(_data.redSituationPointDriver);
        backSeat.SetRedSituation(_data.redSituationPointBackSeat);
    }

    /// <summary>
    /// One handler per spot, in fixed order. To unsubscribe, call again with _add false and the
    /// same delegate instances, because removal matches by delegate equality.
    /// </summary>
    public void SetEventOnClickDown_Points(bool _add, System.Action a_Plaque, System.Action a_Driver, System.Action a_BackSeat,
            System.Action a_Trunk, System.Action a_Inquire, System.Action a_dog)
    {
        if (_add)
        {
            plaque.a_OnClickDown += a_Plaque;
            driver.a_OnClickDown += a_Driver;
            backSeat.a_OnClickDown += a_BackSeat;
            trunk.a_OnClickDown += a_Trunk;
            inquire.a_OnClickDown += a_Inquire;
            dog.a_OnClickDown += a_dog;
        }
        else
        {
            plaque.a_OnClickDown -= a_Plaque;
            driver.a_OnClickDown -= a_Driver;
            backSeat.a_OnClickDown -= a_BackSeat;
            trunk.a_OnClickDown -= a_Trunk;
            inquire.a_OnClickDown -= a_Inquire;
            dog.a_OnClickDown -= a_dog;
        }
    }

    /// <summary>
    /// Same pattern as the click-down version, but each handler receives the released Point, so one
    /// method can serve several spots.
    /// </summary>
    public void SetEventOnClickUp_Points(bool _add, System.Action<Point> a_Plaque, System.Action<Point> a_Driver, System.Action<Point> a_BackSeat,
            System.Action<Point> a_Trunk, System.Action<Point> a_Inquire, System.Action<Point> a_dog)
    {
        if (_add)
        {
            plaque.a_OnClickUp += a_Plaque;
            driver.a_OnClickUp += a_Driver;
            backSeat.a_OnClickUp += a_BackSeat;
            trunk.a_OnClickUp += a_Trunk;
            inquire.a_OnClickUp += a_Inquire;
            dog.a_OnClickUp += a_dog;
        }
        else
        {
            plaque.a_OnClickUp -= a_Plaque;
            driver.a_OnClickUp -= a_Driver;
            backSeat.a_OnClickUp -= a_BackSeat;
            trunk.a_OnClickUp -= a_Trunk;
            inquire.a_OnClickUp -= a_Inquire;
            dog.a_OnClickUp -= a_dog;
        }
    }

    public bool AreAllPointsChecked()
    {
        // All six spots are required, active or not. For example, with plaque and driver ended but
        // dog not, the result is false even if dog was never switched on.
        if(plaque.ReturnEndCheck()
            && driver.ReturnEndCheck()
            && backSeat.ReturnEndCheck()
            && trunk.ReturnEndCheck()
            && inquire.ReturnEndCheck()
            && dog.ReturnEndCheck())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Solo hace falta la primera vez
    /// </summary>
    public void SetVehiclePoints()
    {
        // Every spot receives the same unit reference.
        plaque.SetUnit(unit);
        driver.SetUnit(unit);
        backSeat.SetUnit(unit);
        trunk.SetUnit(unit);
        inquire.SetUnit(unit);
        dog.SetUnit(unit);
    }

    public List<Point> ReturnActivePoint()
    {
        // A fresh list is allocated on each call, so a list returned earlier is not changed by
        // later calls.
        pointsActive = new List<Point>();

        // The order follows the fixed plaque, driver, back seat, trunk, inquire, dog sequence;
        // with only driver and dog active, the result is [driver, dog].
        if (plaque.IsActive())
        {
            pointsActive.Add(plaque);
        }
        if (driver.IsActive())
        {
            pointsActive.Add(driver);
        }
        if (backSeat.IsActive())
        {
            pointsActive.Add(backSeat);
        }
        if (trunk.IsActive())
        {
            pointsActive.Add(trunk);
        }
        if (inquire.IsActive())
        {
            pointsActive.Add(inquire);
        }
        if (dog.IsActive())
        {
            pointsActive.Add(dog);
        }

        return pointsActive;
    }

    public void ReportIsProblemInPoint(Point _point, bool _isCorrupted, bool _playDialog)
    {
        // Every active spot is switched off before listeners are notified, so their handlers run
        // after the shutdown.
        if (plaque.IsActive())
        {
            plaque.DeActive();
        }
        if (driver.IsActive())
        {
            driver.DeActive();
        }
        if (backSeat.IsActive())
        {
            backSeat.DeActive();
        }
        if (trunk.IsActive())
        {
            trunk.DeActive();
        }
        if (inquire.IsActive())
        {
            inquire.DeActive();
        }
        if (dog.IsActive())
        {
            dog.DeActive();
        }

        // The null-conditional invoke avoids a throw when nobody listens.
        a_ReportIsProblemInPoint?.Invoke(_point, _isCorrupted, _playDialog);
    }

    public void ReportIsRedSituationPoint(Point _point, bool _redSituation, bool _playDialogUnit)
    {
        // Same shutdown sequence as a problem report, then forwarded.
        if (plaque.IsActive())
        {
            plaque.DeActive();
        }
        if (driver.IsActive())
        {
            driver.DeActive();
        }
        if (backSeat.IsActive())
        {
            backSeat.DeActive();
        }
        if (trunk.IsActive())
        {
            trunk.DeActive();
        }
        if (inquire.IsActive())
        {
            inquire.DeActive();
        }
        if (dog.IsActive())
        {
            dog.DeActive();
        }

        a_ReportIsRedSituationPoint?.Invoke(_point, _redSituation, _playDialogUnit);
    }

    public void ReportNoProblemInPoint(Point _point, bool _playDialog)
    {
        // Listeners hear about the single spot first, before any completion event fires.
        a_ReportIsNotProblemInPoint?.Invoke(_point, _playDialog);

        // This is re-checked on every no-problem report, so once all spots have ended, each later
        // report fires a_CheckedAllPoints again.
        if (AreAllPointsChecked())
        {
            a_CheckedAllPoints?.Invoke();
        }
    }

    /// <summary>
    /// Cuando pulsa un obvirex que todos se desactiven
    /// </summary>
    public void DeActiveAllPoints()
    {
        if (plaque.IsActive())
        {
            plaque.DeActive();
        }
        if (driver.IsActive())
        {
            driver.DeActive();
        }
        if (backSeat.IsActive())
        {
            backSeat.DeActive();
        }
        if (trunk.IsActive())
        {
            trunk.DeActive();
        }
        if (inquire.IsActive())
        {
            inquire.DeActive();
        }
        if (dog.IsActive())
        {
            dog.DeActive();
        }


        // Besides switching off the spots, the manager's own GameObject is hidden too.
        SetActive(false);
    }

    public void SetEnableAllCollider(bool _bool)
    {
        // Only active spots get the collider change; inactive ones keep whatever state they had.
        if (plaque.IsActive())
        {
            plaque.SetEnableCollider(_bool);
        }
        if (driver.IsActive())
        {
            driver.SetEnableCollider(_bool);
        }
        if (backSeat.IsActive())
        {
            backSeat.SetEnableCollider(_bool);
        }
        if (trunk.IsActive())
        {
            trunk.SetEnableCollider(_bool);
        }
        if (inquire.IsActive())
        {
            inquire.SetEnableCollider(_bool);
        }
        if (dog.IsActive())
        {
            dog.SetEnableCollider(_bool);
        }
    }

    public void OnClickObvirexRobot()
    {
        // Hides the manager without calling DeActive on any spot, unlike DeActiveAllPoints.
        gameObject.SetActive(false);
    }

    public void SelectedUnit_ObvirexRobot()
    {
        // Shows the manager again; each spot's state is left as it was.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Direct accessors let other code reach a single spot, for example to compare it with the
    /// Point passed in a report.
    /// </summary>
    public Point ReturnPointPlaque()
    {
        return plaque;
    }
    public Point ReturnPointDriver()
    {
        return driver;
    }
    public Point ReturnPointPersonBackSeat()
    {
        return backSeat;
    }
    public Point ReturnPointTrunk()
    {
        return trunk;
    }
    public Point ReturnPointInquiry()
    {
        return inquire;
    }
    public Point ReturnPointDog()
    {
        return dog;
    }

    /// <summary>
    /// Per-round configuration, one on/off flag and one objective per spot, read by
    /// GetInformationPoints.
    /// </summary>
    public struct InformationPoints
    {
        public bool activePointPlaque;
        public Dataset_Objective ObjectivePlaque;

        public bool activePointDriver;
        public Dataset_Objective ObjectiveDriver;

        public bool activePointBackSeat;
        public Dataset_Objective ObjectivePersonBackSeat;

        public bool activePointTrunk;
        public Dataset_Objective ObjectiveTrunk;

        public bool activePointInqure;
        public Dataset_Objective ObjectiveInquire;

        public bool activePointDog;
        public Dataset_Objective ObjectiveDog;
    }

    /// <summary>
    /// Red-situation flags for the three spots wired for them, read by GetInformationSpecialPoints.
    /// </summary>
    public struct InformationSpecialPoints
    {
        public bool redSituationPointPlaque;
        public bool redSituationPointDriver;
        public bool redSituationPointBackSeat;
    }
}

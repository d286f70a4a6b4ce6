/*
 * A clickable objective marker that forwards press and release from its Clickable and tracks a
 * checking cycle with startCheck, endCheck and accept. SetActive(true, data) loads the objective's
 * corruption flag and type and opens a cycle with all three false. DoCheckPoint locks the collider
 * and marks the check as started. One of the Report methods or GiveChanceAgain then sets endCheck,
 * and of these only ReportNoProblem also sets accept. Outcomes go out through events that carry
 * this point, so listeners can tell markers apart.
 */
using System;
using UnityEngine;

public class Point : MonoBehaviour
{
    [SerializeField] private Clickable m_clickable;

    public event Action<Point> a_OnClickUp; 
    public event Action<Point> a_CheckOnClickUpInTutorial;
    public event Action a_OnClickDown; 
    public event Action a_check;
    public event Action<Point, bool> a_ReportNoProblem; 
    public event Action<Point, bool, bool> a_ReportIsProblem;
    public event Action<Point, bool, bool> a_ReportIsRedSituation; 

    private Dataset_Objective.ObjectiveType objectiveType;
    private Unit unit;
    private Dataset_Objective data;
    private bool Click;
    private bool isCorrupted;
    private bool startCheck;
    public bool endCheck;
    private bool accept;

    [Header("after get level Data")]
    [SerializeField] private bool redSituation;
    /// <summary>
    /// Subscribes to the Clickable; pair it with LoadingBeforeEndGame, since a second call without
    /// it adds the handlers twice and each click then fires twice.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        m_clickable.a_OnClickUp += OnClickUp;
        m_clickable.a_OnClickDown += OnClickDown;

        startCheck = false;
        accept = true;
        endCheck = true;
    }

    public void LoadingBeforeEndGame()
    {
        m_clickable.a_OnClickUp -= OnClickUp;
        m_clickable.a_OnClickDown -= OnClickDown;
    }

    /// <summary>
    /// The collider is re-enabled on every call; when data is null the previous corruption flag and
    /// type stay in place.
    /// </summary>
    public void SetActive(bool _active, Dataset_Objective _data)
    {
        data = _data;
        SetEnableCollider(true);
        if (data != null)
        {
            isCorrupted = data.IsCorrupted;
            objectiveType = data.Type;
        }
        gameObject.SetActive(_active);
        if (_active)
        {
            startCheck = false;
            endCheck = false;
            accept = false;
        }
        else
        {
            endCheck = true;
            accept = true;
        }
    }
    /// <summary>
    /// Unlike SetActive(false), this leaves endCheck as it was.
    /// </summary>
    public void DeActive()
    {
        gameObject.SetActive(false);
        startCheck = false;
        accept = true;

    }

    public void OnClickDown()
    {
        Click = true;
        a_OnClickDown?.Invoke();
    }
    public void OnClickUp()
    {
        // A release counts only after a press on this point; a release with no earlier press
        // raises nothing.
        if (Click)
        {
            a_OnClickUp?.Invoke(this);
            a_CheckOnClickUpInTutorial?.Invoke(this);
            Click = false;
        }
    }
    public void SetEnableCollider(bool _enable)
    {
        m_clickable.SetEnableCollider(_enable);
    }

    /// <summary>
    /// Disables the collider so the point cannot be clicked again while it is being checked;
    /// SetActive turns it back on.
    /// </summary>
    public void DoCheckPoint()
    {
        SetEnableCollider(false);
        startCheck = true;
    }

    public void SetUnit(Unit _unit)
    {
        unit = _unit;
    }

    public void SetRedSituation(bool _bool)
    {
        redSituation = _bool;
    }

    /// <summary>
    /// Routes by the corruption flag loaded in SetActive: corrupted goes to ReportIsProblem, clean
    /// goes to ReportNoProblem, and _playDialog is passed through to the event.
    /// </summary>
    public void CheckCorruptedBySoldier(bool _playDialog)
    {
        if (isCorrupted)
        {
            ReportIsProblem(_playDialog);
        }
        else
        {
            ReportNoProblem(_playDialog);

        }
    }

    public void ReportNoProblem(bool _playDialog)
    {
        endCheck = true;
        accept = true;
        a_ReportNoProblem?.Invoke(this, _playDialog);
    }
    /// <summary>
    /// Unlike ReportNoProblem, this leaves accept as it was, so IsAccepted stays false for a cycle
    /// opened by SetActive(true).
    /// </summary>
    public void ReportIsProblem(bool _playDialog)
    {
        endCheck = true;
        a_ReportIsProblem?.Invoke(this, isCorrupted, _playDialog);
        
    }
    /// <summary>
    /// Closes the cycle without raising any event or changing accept.
    /// </summary>
    public void GiveChanceAgain()
    {
        endCheck = true;
    }
    public void ReportIsRedSituation(bool _playDialogUnit)
    {
        endCheck = true;
        // Sends the redSituation value from SetRedSituation or the inspector, not isCorrupted.
        a_ReportIsRedSituation?.Invoke(this, redSituation, _playDialogUnit);

    }
    public bool ReturnIsCorrupted()
    {
        return isCorrupted;
    }
    public Vector3 ReturnPos()
    {
        return transform.position;
    }

    public bool ReturnStartCheck()
    {
        return startCheck;
    }

    public bool ReturnEndCheck()
    {
        return endCheck;
    }

    public bool IsAccepted()
    {
        return accept;
    }

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }

    public Unit ReturnUnit()
    {
        return unit;
    }

    public Dataset_Objective.ObjectiveType ReturnObjectiveType()
    {
        return objectiveType;
    }

    public bool ReturnRedSituation()
    {
        return redSituation;
    }

    public Clickable ReturnClickable()
    {
        return m_clickable;
    }
}

/*
 * Judges the player's decision about one Point and reports wrong calls through events. A caller
 * first stores the point with a SetInformation method, and for ReviewResult also whether police
 * were reported. It then asks for the verdict, so the stored point is state shared between those
 * two calls.
 */
using System;
using UnityEngine;

public class ReviewOpinion : MonoBehaviour
{
    private static ReviewOpinion _refrence;

    public static ReviewOpinion Instance
    {
        get
        {
            // Searches the scene only while nothing is cached; Awake overwrites the cache with the
            // object that wakes.
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<ReviewOpinion>();
            }
            return _refrence;
        }
    }

    public event Action<Unit, Point> a_mistakeToDiagnosis;
    public event Action<Point> a_DoNotDiagnosisRedSituation;

    private Point reviewedPoint = null;
    private bool reportPolice = false;

    private void Awake()
    {
        _refrence = this;
    }

    public void SetInformationReviewPoint(Point _point, bool _reportPolice)
    {
        reviewedPoint = _point;
        reportPolice = _reportPolice;
    }

    public void SetInformationPointReportRedSituation(Point _point)
    {
        reviewedPoint = _point;
    }

    /// <summary>
    /// Returns true only when the point is not red and its corruption flag differs from the stored
    /// report flag. For example, a corrupted point with no report gives true, and a corrupted point
    /// with a report gives false. Every false result raises a_mistakeToDiagnosis, so a red point
    /// raises both events. reviewedPoint must be set beforehand, and it is cleared at the end.
    /// </summary>
    public bool ReviewResult()
    {
        bool returnValue = false;

        if (reviewedPoint.ReturnRedSituation())
        {
            if (a_DoNotDiagnosisRedSituation != null)
            {
                a_DoNotDiagnosisRedSituation(reviewedPoint);
            }

            returnValue = false;
        }
        else if (reviewedPoint.ReturnIsCorrupted() != reportPolice)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }

        if (!returnValue)
        {
            if (a_mistakeToDiagnosis != null)
                a_mistakeToDiagnosis(reviewedPoint.ReturnUnit(), reviewedPoint);
        }

        reviewedPoint = null;

        return returnValue;
    }

    /// <summary>
    /// Succeeds when the stored point is red; otherwise it raises a_mistakeToDiagnosis with a null
    /// unit.
    /// </summary>
    public bool ReviewResultRedSituation()
    {
        if (reviewedPoint.ReturnRedSituation())
        {
            return true;
        }
        else
        {
            if (a_mistakeToDiagnosis != null)
                a_mistakeToDiagnosis(null, reviewedPoint);
            return false;
        }
    }
}

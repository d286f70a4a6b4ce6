/*
 * Runs a patience meter by passing timing and callbacks to a ProgressBarController. When
 * goalIsHappy is set, it also hides the angry-point marker of a Patience_ManagerHappies once the
 * bar reaches its angry point, and shows the marker again when the bar is refilled. a_addPatience
 * and a_lowPatience are outward events, raised only by AddPatience and LowPatience.
 */
using System;
using UnityEngine;

public class Patience : MonoBehaviour
{
    public Action a_addPatience;
    public Action a_lowPatience;
    
    
    [SerializeField] GameObject obj;
    [SerializeField] ProgressBarController progressBarController;
    [SerializeField] Patience_ManagerHappies patience_ManagerHappies;

    [SerializeField] bool goalIsHappy;

    public void LoadingBeforeStartGame()
    {
        patience_ManagerHappies.LoadingBeforeStartGame();
        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
        patience_ManagerHappies.LoadingBeforeEndGame();
        SetActive(false);
    }
    
    /// <summary>
    /// The angry-point callback runs the caller's action first and then hides the angry-point
    /// marker if goalIsHappy is set. The end callback only forwards _actionEnd.
    /// </summary>
    public void SetInformation(float _timeEnd , float _pointAngry  , Action _a_angryPoint , Action _actionEnd)
    {
        progressBarController.Information(_timeEnd , _pointAngry , true, (() =>
        {
            _a_angryPoint?.Invoke();
            if (goalIsHappy)
            {
                patience_ManagerHappies.SetActiveHappyPointAngry(false);
            }
        }), (() =>
        {
            _actionEnd?.Invoke();
        }));
    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
        progressBarController.SetActive(_bool);
        if (goalIsHappy)
        {
            patience_ManagerHappies.SetActive(_bool);
        }
    }

    public void LowPatience()
    {
        a_lowPatience?.Invoke();
    }

    /// <summary>
    /// a_addPatience fires right away, before DoAdd. The completion callback shows the angry-point
    /// marker again and always passes false to _a_DonotAngry.
    /// </summary>
    public void AddPatience(float _timeAdd , Action<bool> _a_DonotAngry)
    {
        a_addPatience?.Invoke();
        
        progressBarController.DoAdd(_timeAdd, (() =>
        {
            if (goalIsHappy)
            {
                patience_ManagerHappies.SetActiveHappyPointAngry(true);
            }
            _a_DonotAngry?.Invoke(false);
        }));
    }

    public void FullPatience()
    {
        progressBarController.Full();
        if (goalIsHappy)
        {
            patience_ManagerHappies.SetActiveHappyPointAngry(true);
        }
    }

    public void SetStopPatience(bool _stop)
    {
        progressBarController.SetStopProgressBar(_stop);
    }

    /// <summary>
    /// For example, a ReturnF value of 0.25 gives 0.75 patience left.
    /// </summary>
    public float ReturnResidualPatience()
    {
        return 1 - progressBarController.ReturnF();
    }

    public float ReturnPassPatienceFromT()
    {
        return progressBarController.ReturnT();
    }

    /// <summary>
    /// Unlike SetActive, this also rewrites goalIsHappy, so later SetActive, SetInformation,
    /// AddPatience and FullPatience calls follow the new value.
    /// </summary>
    public void SetActiveObjHappies(bool _bool)
    {
        patience_ManagerHappies.SetActive(_bool);
        goalIsHappy = _bool;
    }
    
    public GameObject ReturnObj()
    {
        return obj;
    }
}

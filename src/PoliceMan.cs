/*
 * Adds dialogs and diagnosis reporting to Police. Confirmation, RedSituation and Troubled each end
 * the current task and pass the point to reviewOpinion as accepted, a red-situation report or
 * rejected. They then raise the correct-diagnosis events when the review agrees. Mistake and
 * missed-red-situation notices from reviewOpinion are re-raised with the serialized condition
 * types attached.
 */
using UnityEngine;
using System;
using static LantaLin.SpecialData;
using Dalsaza.Client.Sound;
using Pathfinding;

public class PoliceMan : Police
{

    [Header("Sounds")]
    public Sound.Dialogs dialog_Hi;
    public Sound.Dialogs dialog_Accept;
    public Sound.Dialogs dialog_Reject;
    public Sound.Dialogs dialog_CallSpecialGuard;
    public Sound.Dialogs dialog_CallPoliceCar;

    public ReviewOpinion reviewOpinion;

    [SerializeField] Dataset_Level.ConditionType conditionWrongDiagnosis;
    [SerializeField] Dataset_Level.ConditionType DonotDiagnosisInRedSituation;

    public event Action<ShowInformation.TypeShowInformation> a_CorrectDiagnosis;
    public event Action<Unit,ShowInformation.TypeShowInformation> a_CorrectDiagnosisRedSituation;
    public event Action<Dataset_Level.ConditionType, Unit, Point> a_MistakeToDiagnosis;
    public event Action<Dataset_Level.ConditionType, Point> a_DonotDiagnosisRedSituation;

    /// <summary>
    /// Hooks the review events after the base setup. LoadingBeforeEndGame removes the same
    /// handlers.
    /// </summary>
    public override void LoadingBeforeStartGame()
    {
        base.LoadingBeforeStartGame();
        reviewOpinion.a_mistakeToDiagnosis += MistakeToDiagnosis;
        reviewOpinion.a_DoNotDiagnosisRedSituation += DonotDiagnosisRedSituation;

        layerSetting.SetFirstOrderLayer();
    }

    public override void LoadingBeforeEndGame()
    {
        base.LoadingBeforeEndGame();
        reviewOpinion.a_mistakeToDiagnosis -= MistakeToDiagnosis;
        reviewOpinion.a_DoNotDiagnosisRedSituation -= DonotDiagnosisRedSituation;

    }

    /// <summary>
    /// Wraps the caller's action, which receives busy at arrival. The greeting plays only when that
    /// value is true and dialogs are on.
    /// </summary>
    public override void Call(Point _point, Action<bool> _action, bool _playDialog)
    {
        base.Call(_point, (bool _result) =>
        {
            if (_action != null)
            {
                _action(busy);
            }

            if (_result && _playDialog)
            {
                PlayDialogs(dialog_Hi);
            }
        }, _playDialog);


    }

    public override void DoNotWork()
    {
        base.DoNotWork();


        // Ends the task as idle, with no result and no dialog.
        EndTask(false,false,false,false);
    }

    public void Confirmation(Point _point, ShowInformation.TypeShowInformation _typeShow,bool _playDialog)
    {
        if (_playDialog)
        {
            PlayDialogs(dialog_Accept);
        }

        // The point is recorded as a positive review before reviewOpinion is asked whether the
        // verdict matched.
        EndTask(false, true, false, _playDialog);
        reviewOpinion.SetInformationReviewPoint(_point, true);

        if (reviewOpinion.ReviewResult())
        {
            CorrectDiagnosis(_typeShow);
        }
    }

    public void RedSituation(Point _point, ShowInformation.TypeShowInformation _typeShow,bool _playDialog)
    {

        // An escaping vehicle gets the police car dialog and any other vehicle the special guard
        // dialog. With dialogs off, neither plays.
        if (_playDialog && scapeVehicle)
        {
            PlayDialogs(dialog_CallPoliceCar);
        }

        else if (_playDialog)
        {
            PlayDialogs(dialog_CallSpecialGuard);
        }
        EndTask(false, true,true, _playDialog);
        reviewOpinion.SetInformationPointReportRedSituation(_point);

        if (reviewOpinion.ReviewResultRedSituation())
        {
            CorrectDiagnosis(_typeShow);
            // A matched red situation raises both the general event and the unit-specific one.
            CorrectDiagnosisRedSituation(_point.ReturnUnit(), _typeShow);
        }

       
    }

    public void Troubled(Point _point, ShowInformation.TypeShowInformation _typeShow,bool _playDialog)
    {
        if (_playDialog)
        {
            PlayDialogs(dialog_Reject);
        }
        // Uses the same EndTask flags as a red situation, but records a negative review point
        // rather than a red-situation report.
        EndTask(false, true, true, _playDialog);
        reviewOpinion.SetInformationReviewPoint(_point, false);

        if (reviewOpinion.ReviewResult())
        {
            CorrectDiagnosis(_typeShow);
        }
    }

   /// <summary>
   /// Forwarded from reviewOpinion with conditionWrongDiagnosis attached.
   /// </summary>
   public void MistakeToDiagnosis(Unit _unit,Point _point)
    {
        if (a_MistakeToDiagnosis != null)
        {
            a_MistakeToDiagnosis(conditionWrongDiagnosis, _unit, _point);
        }
    }

    public void DonotDiagnosisRedSituation(Point _point)
    {
        if (a_DonotDiagnosisRedSituation != null)
        {
            a_DonotDiagnosisRedSituation(DonotDiagnosisInRedSituation, _point);
        }
    }


    public void CorrectDiagnosis(ShowInformation.TypeShowInformation _typeShowInformation)
    {
        if (a_CorrectDiagnosis != null)
        {
            a_CorrectDiagnosis(_typeShowInformation);
        }
    }

    public void CorrectDiagnosisRedSituation(Unit _unit, ShowInformation.TypeShowInformation _typeShowInformation)
    {
        if (a_CorrectDiagnosisRedSituation != null)
        {
            a_CorrectDiagnosisRedSituation(_unit, _typeShowInformation);
        }
    }

    public void PlayDialogs(Sound.Dialogs _dialog)
    {
        // The dialog enum is passed as its integer value, so its values must match the indexing
        // that SoundController uses.
        SoundController.Instance.PlayDialog((int)(_dialog));
    }
}

/*
 * Runs a tutorial whose steps advance through OnClick and through game events. Activating the
 * special unit, receiving the police target and ending the special guard's task each call OnClick
 * after their base handler, and so does ending the soldier search, but only at step 2. Every event
 * handler acts only while isActiveTutorial is true. Before each step is shown,
 * ExaminingSpecialSituations edits the current controller's clickable lists and hand target for
 * steps 5 and 6, using the special unit's points.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_017 : Tutorial
{

    public override void Active(ManagerTutorialController _managerTutorialController, List<TutorialController> _tutorialControllers, bool _changeMoodGame = true)
    {
        base.Active(_managerTutorialController, _tutorialControllers, _changeMoodGame);
    }
    public override void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        base.Show(_tutorialController, _dialog, _a_OnClickOk);
    }
    public override void ShowTutorialController()
    {
        base.ShowTutorialController();
    }
    public override void ActiveDefultUnit(Unit _defultUnit)
    {
        if (isActiveTutorial)
        {
            base.ActiveDefultUnit(_defultUnit);
            defaultUnit.SetStopPatience(true);
        }
    }
    public override void ActiveSpecialUnit(Unit _unit)
    {
        if (isActiveTutorial)
        {
            base.ActiveSpecialUnit(_unit);
            // Stops the patience of the unit passed in, then opens the next step.
            _unit.SetStopPatience(true);
            OnClick();
        }
    }
    public override void EndAllUnitPools() 
    {
        if (isActiveTutorial) 
        {
            base.EndAllUnitPools();
        }
    }
    public override void OnClick()
    {
        base.OnClick();
        ExaminingSpecialSituations();
        if (!endedTutorial)
        {
            if (dialogs.Count > 0)
            {
                Show(tutorialControllers[indexTutorialController], dialogs[indexDialog], OnClick);
            }
            else
            {
                Show(tutorialControllers[indexTutorialController], null, OnClick);
            }
        }
    }
    /// <summary>
    /// Runs after base.OnClick and before Show, so its additions reach the same controller that
    /// Show receives. Step 5 puts the driver and back-seat clickables on the off list. Step 6 puts
    /// the back-seat clickable on the on list and aims the hand at its object. Both steps
    /// dereference specialUnit, so that field must be set by then.
    /// </summary>
    public void ExaminingSpecialSituations()
    {
        if (indexTutorialController == 5)
        {
            tutorialControllers[indexTutorialController].AddListOffClickable(specialUnit.ReturnPointManager().ReturnPointDriver().ReturnClickable());
            tutorialControllers[indexTutorialController].AddListOffClickable(specialUnit.ReturnPointManager().ReturnPointPersonBackSeat().ReturnClickable());
        }
        if (indexTutorialController == 6)
        {
            tutorialControllers[indexTutorialController].AddListOnClickable(specialUnit.ReturnPointManager().ReturnPointPersonBackSeat().ReturnClickable());
            tutorialControllers[indexTutorialController].AddObjHand(specialUnit.ReturnPointManager().ReturnPointPersonBackSeat().gameObject, false);
        }

    }
    public override void RecivePoliceTarget()
    {
        if (isActiveTutorial)
        {
            base.RecivePoliceTarget();
            OnClick();
        }
    }
    public override void OnClickItemHand()
    {
        base.OnClickItemHand();
    }
    public override void EndSearchSoldier()
    {
        if (isActiveTutorial)
        {
            base.EndSearchSoldier();
            // Only step 2 advances here; at other steps the search ending is passed to base alone.
            if (indexTutorialController == 2)
            {
                OnClick();
            }
        }
    }
    public override void ActiveSpecialGuard()
    {
        if (isActiveTutorial)
        {
            base.ActiveSpecialGuard();
        }
    }
    public override void EndTaskSpecialGuard()
    {
        if (isActiveTutorial)
        {
            base.EndTaskSpecialGuard();
            OnClick();
        }
    }
}

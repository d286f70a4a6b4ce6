/*
 * Unit and click handlers here check activeTutorial, while RecivePoliceTarget checks
 * isActiveTutorial. Starting the unit pool, activating the special unit, an escaping unit and a
 * received police target each call OnClick after their base handler. OnClick runs the base step
 * and shows the current controller with OnClick as the OK callback, but only while activeTutorial
 * is true.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_024 : Tutorial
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
    public override void ActiveUnitPool()
    {
        if (activeTutorial)
        {
            base.ActiveUnitPool();
            OnClick();
        }
    }
    public override void ActiveDefultUnit(Unit _defultUnit)
    {
        if (activeTutorial)
        {
            base.ActiveDefultUnit(_defultUnit);
            // Acts on the defaultUnit field after the base call, not on the parameter.
            defaultUnit.SetStopPatience(true);
        }
    }
    public override void ActiveSpecialUnit(Unit _unit)
    {
        if (activeTutorial)
        {
            base.ActiveSpecialUnit(_unit);
            OnClick();
        }
    }
    public override void EscapeUnit()
    {
        if (activeTutorial)
        {
            base.EscapeUnit();
            OnClick();
        }
    }
    public override void EndAllUnitPools()
    {
        if (activeTutorial)
        {
            base.EndAllUnitPools();
        }
    }
    /// <summary>
    /// The whole step, base.OnClick included, is skipped when activeTutorial is false. So a police
    /// target that passes the isActiveTutorial check then does nothing here.
    /// </summary>
    public override void OnClick()
    {
        if (activeTutorial)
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
    }
    public void ExaminingSpecialSituations()
    {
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
    /// <summary>
    /// Empty override, so base soldier-search handling is not run.
    /// </summary>
    public override void EndSearchSoldier()
    {
    }
}

/*
 * Forwards every game event to base only while isActiveTutorial is true. Only a received police
 * target then advances the tutorial. OnClick runs the base step and, unless the tutorial has
 * ended, shows the current controller with its dialog, or null without dialogs, and OnClick as the
 * OK callback. No unit's patience is stopped here.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_027 : Tutorial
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
        if (isActiveTutorial)
        {
            base.ActiveUnitPool();
        }
    }
    public override void ActiveDefultUnit(Unit _defultUnit)
    {
        if (isActiveTutorial)
        {
            // Forwarded as is; unlike most tutorials, the default unit's patience is not stopped.
            base.ActiveDefultUnit(_defultUnit);
        }
    }
    public override void ActiveSpecialUnit(Unit _unit)
    {
        if (isActiveTutorial)
        {
            base.ActiveSpecialUnit(_unit);
        }
    }
    public override void EscapeUnit()
    {
        if (isActiveTutorial)
        {
            base.EscapeUnit();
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
    public void ExaminingSpecialSituations()
    {
    }
    public override void RecivePoliceTarget()
    {
        if (isActiveTutorial)
        {
            base.RecivePoliceTarget();
            // The only event handler in this tutorial that calls OnClick.
            OnClick();
        }
    }
    public override void OnClickItemHand()
    {
        base.OnClickItemHand();
    }
    /// <summary>
    /// Empty override: base soldier-search handling never runs.
    /// </summary>
    public override void EndSearchSoldier()
    {
    }
}

/*
 * Restricts UI clicks while this tutorial runs. On activation it gathers every active Clickable_Ui
 * in the scene and keeps those the current tutorial controller lists as clickable. It marks every
 * other one as not clickable. Each OnClick advances through the base step. While the tutorial is
 * running it shows the current controller with OnClick as the OK callback, and once the tutorial
 * has ended it lifts the block again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_013 : Tutorial
{
    /// <summary>
    /// Objects blocked in Active and unblocked when the tutorial ends, after the controller's on
    /// list has been taken out of them.
    /// </summary>
    public List<Clickable_Ui> off_clickable_Uis = new List<Clickable_Ui>();
    public List<Clickable_Ui> on_clickable_Uis = new List<Clickable_Ui>();

    public override void Active(ManagerTutorialController _managerTutorialController, List<TutorialController> _tutorialControllers, bool _changeMoodGame = true)
    {
        base.Active(_managerTutorialController, _tutorialControllers, _changeMoodGame);

        // Read only from the controller at the index current during activation, so later steps' on
        // lists do not change which objects stay blocked.
        on_clickable_Uis.AddRange(managerTutorialController.tutorialControllers[indexTutorialController].onClickable_Uis);

        off_clickable_Uis.AddRange(FindObjectsOfType<Clickable_Ui>());
        for (int i = on_clickable_Uis.Count - 1; i >= 0; i--)
        {
            if (off_clickable_Uis.Contains(on_clickable_Uis[i]))
            {
                // Remove drops the first match only, so an object that FindObjectsOfType returned
                // once is taken out once and stays clickable.
                off_clickable_Uis.Remove(on_clickable_Uis[i]);
            }
        }
        for (int i = off_clickable_Uis.Count - 1; i >= 0; i--)
        {
            off_clickable_Uis[i].SetDonotClick(true);
        }
    }

    public override void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        base.Show(_tutorialController, _dialog, _a_OnClickOk);
    }
    public override void ShowTutorialController()
    {
        base.ShowTutorialController();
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
        else
        {
            for (int i = off_clickable_Uis.Count - 1; i >= 0; i--)
            {
                off_clickable_Uis[i].SetDonotClick(false);
            }
        }
    }
    public void ExaminingSpecialSituations()
    {
    }
    public override void OnClickItemHand()
    {
        base.OnClickItemHand();
    }
}

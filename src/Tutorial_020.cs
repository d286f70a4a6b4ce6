/*
 * Blocks every Clickable_Ui found in the scene while a tutorial dialog is up and unblocks them on
 * confirm. Active and Show set the block. OnClick runs the base step and then lifts the block,
 * while the item-hand click shows the next step with OnClick as the OK callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_020 : Tutorial
{
    public bool isActive;
    /// <summary>
    /// Filled in Active, refetched on every unblock and cleared when the component is disabled.
    /// </summary>
    public List<Clickable_Ui> clickable_Uis = new List<Clickable_Ui>();
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
        clickable_Uis.Clear();
    }
    public override void Active(ManagerTutorialController _managerTutorialController, List<TutorialController> _tutorialControllers, bool _changeMoodGame = true)
    {
        base.Active(_managerTutorialController, _tutorialControllers, _changeMoodGame);
        isActive = true;
        clickable_Uis.AddRange(FindObjectsOfType<Clickable_Ui>());
        SetDonotClickClickableUi(true);
    }
    public override void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        SetDonotClickClickableUi(true);
        base.Show(_tutorialController, _dialog, _a_OnClickOk);
    }
    public override void OnClick()
    {
        base.OnClick();
        SetDonotClickClickableUi(false);
    }
    public override void OnClickItemHand()
    {
        base.OnClickItemHand();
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
    /// <summary>
    /// Passing true blocks the stored list. Passing false unblocks it, then refetches the scene's
    /// current Clickable_Ui objects and unblocks those too, so objects that appeared after the list
    /// was filled are also freed. The refetched list is what the next block uses.
    /// </summary>
    public void SetDonotClickClickableUi(bool _bool)
    {
        for (int i = clickable_Uis.Count - 1; i >= 0; i--)
        {
            clickable_Uis[i].SetDonotClick(_bool);
        }
        if (!_bool)
        {
            clickable_Uis.Clear();
            clickable_Uis.AddRange(FindObjectsOfType<Clickable_Ui>());
            for (int i = clickable_Uis.Count - 1; i >= 0; i--)
            {
                clickable_Uis[i].SetDonotClick(_bool);
            }
        }

    }
}

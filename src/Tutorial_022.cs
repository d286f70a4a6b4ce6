/*
 * Blocks the Clickable_Ui objects captured in OnEnable while a step is shown and unblocks them for
 * the confirm. Show blocks them. OnClick unblocks them, runs the base step and, unless the
 * tutorial has ended, calls Show again, which blocks them anew.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_022 : Tutorial
{
    public List<Clickable_Ui> clickable_Uis = new List<Clickable_Ui>();
    private void OnEnable()
    {
        clickable_Uis.AddRange(FindObjectsOfType<Clickable_Ui>());
    }
    private void OnDisable()
    {
        clickable_Uis.Clear();
    }
    public override void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        SetUseClickableUi(false);
        base.Show(_tutorialController, _dialog, _a_OnClickOk);
    }
    public override void OnClick()
    {
        // Unblocked before base.OnClick, so once the tutorial has ended the UI stays usable, since
        // no further Show blocks it again.
        SetUseClickableUi(true);
        base.OnClick();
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
    /// Here true means usable, so each object gets the inverse: SetUseClickableUi(false) calls
    /// SetDonotClick(true).
    /// </summary>
    public void SetUseClickableUi(bool _bool)
    {
        for (int i = clickable_Uis.Count - 1; i >= 0; i--)
        {
            clickable_Uis[i].SetDonotClick(!_bool);
        }
    }
}

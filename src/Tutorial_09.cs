/*
 * Moves a tutorial on when a hand-marked item is clicked. After the base handler runs, it shows
 * the controller at indexTutorialController, using the dialog at indexDialog when any exist, with
 * OnClick as the confirm callback. Nothing is shown once endedTutorial is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Tutorial_09 : Tutorial
{


    public override void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        base.Show(_tutorialController, _dialog, _a_OnClickOk);
    }


    public override void OnClickItemHand()
    {
        base.OnClickItemHand();

        ExaminingSpecialSituations();


        if(!endedTutorial)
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

}

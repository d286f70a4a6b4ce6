public class Tutorial_011 : Tutorial
{
    /// <summary>
    /// این تظوریال هدف در واحد ماموریت دزد هست که کار پایان وظیفه های استخر واحدهای برنامه هیا اجرا میگردد
    /// </summary>
    /// <param name="_a_OnClickOk"></param>
    public override void Show(TutorialController _tutorialController, TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        base.Show(_tutorialController, _dialog, _a_OnClickOk);
    }

    public override void OnClickItemHand()
    {
        base.OnClickItemHand();

        ExaminingSpecialSituations();

        if (endedTutorial == false)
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

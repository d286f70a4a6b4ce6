/*
 * Holds three tutorial characters, left, right and custom-position, and sends each dialog to
 * exactly one of them, hiding the other two. The character's reveal speed comes from this
 * manager's timeLeftForText, which is passed on as seconds per character. A custom-position dialog
 * wins over the side setting.
 */
using UnityEngine;
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData.Sound;
using static LantaLin.SpecialData;

public class PersonInTutorialManager : MonoBehaviour
{
    public PersonInTutorial personInTutorial_LeftSide;
    public PersonInTutorial personInTutorial_RightSide;
    public PersonInTutorial personInTutorial_customPos;

    [SerializeField] float timeLeftForText;
    [SerializeField] int AddHeightByExtraLine;

    TutorialController.Dialog[] dialogs;

    public void LoadingBeforeStartGame()
    {
        // All three characters start hidden before the game begins.
        personInTutorial_LeftSide.SetActive(false);
        personInTutorial_RightSide.SetActive(false);
        personInTutorial_customPos.SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {

    }
    public void Show(TutorialController.Dialog _dialog, System.Action _a_OnClickOk)
    {
        PersonInTutorial _personInTutorial = CheckActivePersons(_dialog.sidePerson, _dialog.activeCustomPosPerson);
        // The chosen character gets this manager's per-character time, the dialog and the OK
        // callback.
        _personInTutorial.Show(timeLeftForText, _dialog, _a_OnClickOk);
    }
    /// <summary>
    /// Hides all three characters, for example between dialogs.
    /// </summary>
    public void DonotShow()
    {
        personInTutorial_LeftSide.SetActive(false);
        personInTutorial_RightSide.SetActive(false);
        personInTutorial_customPos.SetActive(false);
    }

    /// <summary>
    /// activeCustomPosPerson is checked first, so sidePerson is ignored when it is set. For the two
    /// declared SidePerson values a character is chosen; any other value returns null.
    /// </summary>
    public PersonInTutorial CheckActivePersons(TutorialController.Dialog.SidePerson _sidePerson, bool _activeSpecialPerson)
    {
        PersonInTutorial _personInTutorial = null;

        if (_activeSpecialPerson)
        {
            personInTutorial_customPos.SetActive(true);
            personInTutorial_LeftSide.SetActive(false);
            personInTutorial_RightSide.SetActive(false);


            _personInTutorial = personInTutorial_customPos;
        }
        else
        {
            if (_sidePerson == TutorialController.Dialog.SidePerson.Left)
            {
                personInTutorial_LeftSide.SetActive(true);
                personInTutorial_RightSide.SetActive(false);
                personInTutorial_customPos.SetActive(false);
                _personInTutorial = personInTutorial_LeftSide;
            }
            else if (_sidePerson == TutorialController.Dialog.SidePerson.Right)
            {
                personInTutorial_LeftSide.SetActive(false);
                personInTutorial_customPos.SetActive(false);
                personInTutorial_RightSide.SetActive(true);
                _personInTutorial = personInTutorial_RightSide;
            }
        }

        return _personInTutorial;
    }
}

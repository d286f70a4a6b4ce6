/*
 * Acts as a single access point for the tutorial hand pointers. It holds right and left gameplay
 * hands, a gameplay hand registered at runtime and a menu hand. SetActiveHand shows the chosen
 * side and hides the other, so at most one of the side hands is visible. The gameplay and menu
 * hands must be registered, through SetTutorialHandGamePlay or SetActiveHandMenu, before they are
 * used.
 */
using Newtonsoft.Json;
using UnityEngine;

public class TutorialHandManager : MonoBehaviour
{
    private static TutorialHandManager _refrence;

    [SerializeField] private TutorialHandController HandController_Right;
    [SerializeField] private TutorialHandController HandController_Left;

    [SerializeField] private TutorialHandController_Menu handController_Menu_Right;
    [SerializeField] private TutorialHandController handController_GamePlay;

    public static TutorialHandManager Instance
    {
        get
        {
            // If Awake has not run yet, the scene is searched for an instance, and the result is
            // cached.
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<TutorialHandManager>();
            }
            return _refrence;
        }
    }

    private void Awake()
    {
        // Each instance that wakes overwrites the reference, so the last one to wake becomes
        // Instance.
        _refrence = this;
    }

    public void LoadingBeforeStartGame()
    {
        // Only the two side hands get the startup and end calls; the gameplay and menu hands do
        // not.
        HandController_Right.LoadingBeforeStartGame();
        HandController_Left.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        HandController_Right.LoadingBeforeEndGame();
        HandController_Left.LoadingBeforeEndGame();
    }

    public void SetActiveHand(bool _active, Transform _tr, Vector3 _pos, bool _isUi, SideHand _sideHand)
    {
        switch (_sideHand)
        {
            case SideHand.Right:
                // The opposite hand is hidden before the chosen one is set up.
                HandController_Left.SetActive(false);
                HandController_Right.SetInfo(_active, _tr, _pos, _isUi);
                break;
            case SideHand.Left:
                HandController_Right.SetActive(false);
                HandController_Left.SetInfo(_active, _tr, _pos, _isUi);
                break;
        }
    }

    public void DeActiveHand()
    {
        HandController_Left.SetActive(false);
        HandController_Right.SetActive(false);

        // The gameplay hand may not have been registered yet, so it is checked for null here.
        if (handController_GamePlay != null)
        {
            handController_GamePlay.SetActive(false);
        }
    }

    public void SetTutorialHandGamePlay(TutorialHandController _TutorialHand)
    {
        handController_GamePlay = _TutorialHand;
    }

    public void SetActiveHand_GamePlay(bool _active, Transform _tr, Vector3 _pos, bool _isUi)
    {
        // SetTutorialHandGamePlay must have been called first, because there is no null check
        // here.
        handController_GamePlay.SetInfo(_active, _tr, _pos, _isUi);
    }

    public void DeActiveHand_GamePlay()
    {
        handController_GamePlay.SetActive(false);
    }

    public enum SideHand
    {
        Right,Left
    }

    public void SetTutorialHandMenu(TutorialHandController_Menu _TutorialHand)
    {
        handController_Menu_Right = _TutorialHand;
    }

    public void SetActiveHandMenu(TutorialHandController_Menu _TutorialHand, bool _active, Transform _tr, Vector3 _pos, bool _isUi, SideHand _sideHand)
    {
        SetTutorialHandMenu(_TutorialHand);
        // Only Right is handled. With Left, the controller is still registered, but nothing is
        // shown or hidden.
        switch (_sideHand)
        {
            case SideHand.Right:
                handController_Menu_Right.SetInfo(_active, _tr, _pos, _isUi);
                break;

        }
    }

    public void DeActiveHand_Menu()
    {
        if(handController_Menu_Right != null)
        {
            handController_Menu_Right.SetActive(false);
        }
    }
}

/*
 * Represents one tutorial step. Show switches the configured GameObjects, clickables and
 * MonoBehaviours on or off, and hooks a "hand" target whose click raises a_OnClickItemHand. The
 * step also holds its Dialog entries. Update keeps reasserting the on/off item lists until they
 * settle. The MonoBehaviour switches are delayed by timeActiveSetEnable real-time seconds through
 * CoroutineUtilities. The AfterClickOk groups are applied only when callers invoke their separate
 * methods. FinishShow and OnDisable unhook the hand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static LantaLin.SpecialData;
using System;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// OnClickItemHand raises this on a hand click; FinishShow and OnDisable set it to null.
    /// </summary>
    public System.Action a_OnClickItemHand;

    public ManagerTutorialController manager;

    [Header("-> Needed")]
    public int indexNeeded;

    [Header("-> Rect Transform")]
    public RectTransform goalRectTransform_BlackPage;
    public GameObject objPosHand;
    public Clickable_Ui clickableUiHand;
    public Clickable clickableHand;
    public TutorialHandManager.SideHand sideHand;
    public bool activeMenuHand;
    public bool isUiObjHand;



    [Header("-> Police")]
    public Police police;

    [Header("-> Object")]
    public List<GameObject> onItems = new List<GameObject>();
    public List<GameObject> offItems = new List<GameObject>();

    [Header("->MonoBehaviour")]
    public MonoBehaviour[] offMonoBehaviours = new MonoBehaviour[0];
    public MonoBehaviour[] onMonoBehaviour = new MonoBehaviour[0];
    public float timeActiveSetEnable = 1;

    [Header("-> ClickableUi")]
    public List<Clickable_Ui> offClickable_Uis = new List<Clickable_Ui>();
    public List<Clickable_Ui> onClickable_Uis = new List<Clickable_Ui>();

    [Header("-> Clickable")]
    public List<Clickable> offClickables = new List<Clickable>();
    public List<Clickable> onClickables = new List<Clickable>();



    [Header("-> Dialog")]
    public Dialog[] dialogs = new Dialog[0];

    [Header("-> EventAfterOnClickOk")]
    public GameObject[] offItemAfterClickOk = new GameObject[0];
    public GameObject[] onItemAfterClickOk = new GameObject[0];
    public Clickable_Ui[] offClickableUiAfterClickOk = new Clickable_Ui[0];
    public Clickable_Ui[] onClickableUiAfterClickOk = new Clickable_Ui[0];
    public Clickable[] onClickableAfterClickOk = new Clickable[0];
    public Clickable[] offClickableAfterClickOk = new Clickable[0];
    public MonoBehaviour[] offMonoBehavierAfterClickOk = new MonoBehaviour[0];
    public MonoBehaviour[] onMonoBehavierAfterClickOk = new MonoBehaviour[0];

    /// <summary>
    /// Saved per indexNeeded under its own PlayerPrefs key, defaulting to 0.
    /// </summary>
    private int indexDialog
    {
        get { return PlayerPrefs.GetInt("IndexDialog" + indexNeeded.ToString(), 0); }
        set { PlayerPrefs.SetInt("IndexDialog" + indexNeeded.ToString(), value); }
    }
    /// <summary>
    /// Gates Update's enforcement of the item lists; Show sets it and only OnDisable clears it.
    /// </summary>
    private bool isShow;

    private bool _deActiveAllOffItem;
    private bool _activeAllOnItem;

    #endregion

    #region Unity
    private void Start()
    {

    }

    private void OnEnable()
    {
        _deActiveAllOffItem = false;
        _activeAllOnItem = false;
    }

    /// <summary>
    /// Unhooks both hand sources and drops the callback, so a disabled step no longer reacts to
    /// clicks.
    /// </summary>
    private void OnDisable()
    {
        isShow = false;
        if (clickableUiHand != null)
        {
            clickableUiHand.a_onClick_Tutorial -= OnClickItemHand;
        }
        if (clickableHand != null)
        {
            clickableHand.a_OnClickUp_Tutorial -= OnClickItemHand;
        }
        a_OnClickItemHand = null;
    }

    private void Update()
    {
        if (isShow)
        {
            // Same settle-and-latch pattern as in ManagerTutorialController: the on latch becomes
            // true only after a full scan finds all items active, and the return below leaves
            // Update entirely.
            if (!_activeAllOnItem)
            {
                for (int i = onItems.Count - 1; i >= 0; i--)
                {
                    if (!onItems[i].activeSelf)
                        onItems[i].SetActive(true);
                }

                for (int i = onItems.Count - 1; i >= 0; i--)
                {
                    if (!onItems[i].activeSelf)
                    {
                        _activeAllOnItem = false;
                        break;
                    }
                    else
                    {
                        _activeAllOnItem = true;
                    }
                }
            }
            if (!_deActiveAllOffItem)
            {
                for (int i = offItems.Count - 1; i >= 0; i--)
                {
                    if (offItems[i].activeSelf)
                        offItems[i].SetActive(false);
                }

                for (int i = offItems.Count - 1; i >= 0; i--)
                {
                    if (offItems[i].activeSelf)
                    {
                        _deActiveAllOffItem = false;
                        return;
                    }
                    else
                    {
                        _deActiveAllOffItem = true;
                    }
                }
            }
        }
    }
    #endregion


    #region ->Show-&-FinishShow
    public void LoadingBeforeStartGame()
    {

        SetActiveObjRectTarget_BlackPage(false);
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void Show()
    {

        // Clears the latches so Update enforces the lists again after every Show.
        isShow = true;
        _activeAllOnItem = false;
        _deActiveAllOffItem = false;
        SetActiveObject();

        // Behaviour switches wait for the delay, while the object and clickable switches below
        // happen at once.
        StartCoroutine(SetActiveScrollBars());
        SetClickableUi();
        SetClickable();
        if (clickableUiHand != null)
        {
            // Plain assignment removes every other subscriber on the tutorial click. Only one hand
            // kind is hooked here, with the UI one preferred when both exist.
            clickableUiHand.a_onClick_Tutorial = null; // For sure
            clickableUiHand.a_onClick_Tutorial = OnClickItemHand;
        }
        else if (clickableHand != null)
        {
            clickableHand.a_OnClickUp_Tutorial = null;  // For sure
            clickableHand.a_OnClickUp_Tutorial = OnClickItemHand;
        }
        if (objPosHand != null)
        {
            objPosHand.SetActive(true);
        }
    }

    /// <summary>
    /// Only unhooks the hand; item states and isShow stay as they are.
    /// </summary>
    public void FinishShow()
    {
        if (clickableUiHand != null)
        {
            clickableUiHand.a_onClick_Tutorial -= OnClickItemHand;
        }
        if (clickableHand != null)
        {
            clickableHand.a_OnClickUp_Tutorial -= OnClickItemHand;
        }
        a_OnClickItemHand = null;
    }
    #endregion

    #region Active-&-Deactive-Objects
    public void SetActiveObject()
    {
        for (int i = offItems.Count - 1; i >= 0; i--)
        {
            offItems[i].SetActive(false);
        }

        for (int i = onItems.Count - 1; i >= 0; i--)
        {
            onItems[i].SetActive(true);
        }
    }

    /// <summary>
    /// Adding an item reapplies the whole on/off lists at once.
    /// </summary>
    public void AddListOffObject(GameObject _obj)
    {
        offItems.Add(_obj);
        SetActiveObject();
    }

    public void AddListOnObject(GameObject _obj)
    {
        onItems.Add(_obj);
        SetActiveObject();
    }
    #endregion

    #region Active-&-Deactive-MonoBehaviours
    public IEnumerator SetActiveScrollBars()
    {
        // Waits in real time, so it finishes even when Time.timeScale is 0. If the object is
        // disabled first, the coroutine stops and the behaviours are not switched.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(timeActiveSetEnable));

        for (int i = offMonoBehaviours.Length - 1; i >= 0; i--)
        {
            offMonoBehaviours[i].enabled = false;
        }

        for (int i = onMonoBehaviour.Length - 1; i >= 0; i--)
        {
            onMonoBehaviour[i].enabled = true;
        }
    }
    #endregion

    #region Active-&-Deactive-ClickableUis
    /// <summary>
    /// SetDonotClick(true) goes to the off list and false to the on list; the on list runs second,
    /// so an entry in both ends clickable.
    /// </summary>
    public void SetClickableUi()
    {
        for (int i = offClickable_Uis.Count - 1; i >= 0; i--)
        {
            offClickable_Uis[i].SetDonotClick(true);
        }
        for (int i = onClickable_Uis.Count - 1; i >= 0; i--)
        {
            onClickable_Uis[i].SetDonotClick(false);
        }
    }

    public void AddOffClickablesUi(Clickable_Ui _clickable_Ui)
    {
        offClickable_Uis.Add(_clickable_Ui);
        SetClickableUi();
    }

    public void AddOnClickableUi(Clickable_Ui _clickable_Ui)
    {
        onClickable_Uis.Add(_clickable_Ui);
        SetClickableUi();
    }
    #endregion

    #region Active-&-Deactive-Clickables
    /// <summary>
    /// Each entry gets null as the second argument of SetClickInTutorial.
    /// </summary>
    public void SetClickable()
    {
        for (int i = offClickables.Count - 1; i >= 0; i--)
        {
            offClickables[i].SetClickInTutorial(false, null);
        }
        for (int i = onClickables.Count - 1; i >= 0; i--)
        {
            onClickables[i].SetClickInTutorial(true, null);
        }
    }

    public void AddListOffClickable(Clickable _offClickable)
    {
        offClickables.Add(_offClickable);
        SetClickable();
    }

    public void AddListOnClickable(Clickable _onClickable)
    {
        onClickables.Add(_onClickable);
        SetClickable();
    }
    #endregion



    /// <summary>
    /// Looks up both component kinds, then enables and hooks each one present; unlike Show, both
    /// can end up hooked.
    /// </summary>
    public void AddObjHand(GameObject _obj, bool _isUi)
    {
        objPosHand = _obj;
        isUiObjHand = _isUi;


        clickableUiHand = objPosHand.GetComponent<Clickable_Ui>();
        clickableHand = objPosHand.GetComponent<Clickable>();

        if (clickableUiHand != null)
        {
            clickableUiHand.SetDonotClick(false);
            clickableUiHand.a_onClick_Tutorial = null; // For sure

            clickableUiHand.a_onClick_Tutorial = OnClickItemHand;
        }
        if (clickableHand != null)
        {
            clickableHand.SetEnableCollider(true);
            clickableHand.a_OnClickUp_Tutorial = null; // For sure
            clickableHand.a_OnClickUp_Tutorial = OnClickItemHand;
        }
    }

    /// <summary>
    /// Unsubscribes first, so each hookup fires the callback at most once until Show or AddObjHand
    /// hooks it again.
    /// </summary>
    public void OnClickItemHand()
    {
        if (clickableUiHand != null)
        {
            clickableUiHand.a_onClick_Tutorial -= OnClickItemHand;
        }
        if (clickableHand != null)
        {
            clickableHand.a_OnClickUp_Tutorial -= OnClickItemHand;
        }

        if (a_OnClickItemHand != null)
        {
            a_OnClickItemHand();
        }
    }

    /// <summary>
    /// Off runs before on, so an object listed in both ends active.
    /// </summary>
    public void SetActiveObjectAfterClickOk()
    {
        for (int i = offItemAfterClickOk.Length - 1; i >= 0; i--)
        {
            offItemAfterClickOk[i].SetActive(false);
        }

        for (int i = onItemAfterClickOk.Length - 1; i >= 0; i--)
        {
            onItemAfterClickOk[i].SetActive(true);
        }
    }

    public void SetActiveClickableUiAfterClickOk()
    {
        for (int i = offClickableUiAfterClickOk.Length - 1; i >= 0; i--)
        {
            offClickableUiAfterClickOk[i].SetDonotClick(true);
        }
        for (int i = onClickableUiAfterClickOk.Length - 1; i >= 0; i--)
        {
            onClickableUiAfterClickOk[i].SetDonotClick(false);
        }
    }

    /// <summary>
    /// Toggles colliders rather than the clickable state; off runs first, so an entry in both ends
    /// enabled.
    /// </summary>
    public void SetActiveClickableAfterClickOk()
    {
        for (int i = offClickableAfterClickOk.Length - 1; i >= 0; i--)
        {
            offClickableAfterClickOk[i].SetEnableCollider(false);
        }
        for (int i = onClickableAfterClickOk.Length - 1; i >= 0; i--)
        {
            onClickableAfterClickOk[i].SetEnableCollider(true);
        }
    }

    /// <summary>
    /// On runs before off here, so a behaviour listed in both ends disabled.
    /// </summary>
    public void SetActiveScrollBarAfterOnClickOk()
    {
        for (int i = onMonoBehavierAfterClickOk.Length - 1; i >= 0; i--)
        {
            onMonoBehavierAfterClickOk[i].enabled = true;
        }

        for (int i = offMonoBehavierAfterClickOk.Length - 1; i >= 0; i--)
        {
            offMonoBehavierAfterClickOk[i].enabled = false;
        }
    }

    public void SetActiveObjRectTarget_BlackPage(bool _bool)
    {
    }

    [Serializable]
    public class Dialog
    {
        [TextArea(2, 4)]
        public string text;
        public enum SidePerson
        {
            Right,
            Left
        }
        public Vector2 posPerson;
        /// <summary>
        /// Used by PersonInTutorial as the bubble's local position for side characters.
        /// </summary>
        public Vector2 posCube;
        public SidePerson sidePerson;
        /// <summary>
        /// Decides whether the OK button appears after the reveal, and which per-line height
        /// increments the bubble uses.
        /// </summary>
        public bool isactiveOk;
        /// <summary>
        /// When true, the custom-position character is used and the bubble keeps its current
        /// position.
        /// </summary>
        public bool activeCustomPosPerson;
    }

}

public static class CoroutineUtilities
{
    /// <summary>
    /// Works out the end time from realtimeSinceStartup and yields every frame until it is reached,
    /// so Time.timeScale has no effect; a delay of zero or less yields nothing and ends at once.
    /// </summary>
    public static IEnumerator WaitForRealTime(float delay)
    {
        while (true)
        {
            float pauseEndTime = Time.realtimeSinceStartup + delay;
            while (Time.realtimeSinceStartup < pauseEndTime)
            {
                yield return 0;
            }
            break;
        }
    }
}

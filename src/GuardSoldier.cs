/*
 * Runs a gate guard's sleep and wake cycle. Start or StartGame either makes the guard permanently
 * awake or arms the awake countdown from m_TimeAwake, and Update then counts it down while awake
 * and calls Sleep at zero. A click is wired to WakeUp in LoadingBeforeStartGame and removed in
 * LoadingBeforeEndGame; WakeUp restarts the countdown and raises a_openGate. Asking IsAwake while
 * the guard sleeps arms a separate three-second timer that shows the gameplay tutorial hand.
 * SetActiveIconSleep keeps the icon, dialogs and animation in step with the awake flag.
 */
using System;
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData.Sound;
using UnityEngine;

public class GuardSoldier : MonoBehaviour
{
    [SerializeField] private Transform trSpine;
    [SerializeField] private ExclamationMark exclamationMark;
    [SerializeField] private SpineController spineController;
    [SerializeField] private LayerSetting layerSetting;
    [SerializeField] private Clickable clickable;
    [SerializeField] private GameObject iconSleep;

    [SerializeField] private bool alwaysAwake;
    [Header("AfterGetLevelData")]
    [SerializeField] private float m_TimeAwake;
    [SerializeField] private TutorialHandManager tutorialHandManager { get { return TutorialHandManager.Instance; } }
    [Header("Hand")]
    [SerializeField] private Transform tr;
    [SerializeField] private TutorialHandController tutorialHandController_GamePlay;

    [Header("Sound")]
    public Dialogs dialog_WakeUp;
    public Dialogs dialog_Sleep;
    [Header("Animation ")]
    public Animator an;

    public bool awake;
    private float timer;
    public bool checkTimerForActiveHand;
    public float timerForWakeUp;
    /// <summary>
    /// Delay, in seconds, before the hand appears once IsAwake finds the guard asleep.
    /// </summary>
    private float timeForWakeUp = 3f;
    public event Action a_sleep;
    public event Action a_openGate;
    void Start()
    {
        if (alwaysAwake)
        {
            awake = true;
            SetActiveIconSleep(!awake);
        }
        else
        {
            awake = false;
            // Only the timer is primed here; the sleep icon is not touched, and the countdown does
            // not run until WakeUp sets awake.
            timer = m_TimeAwake;
        }
    }
    void Update()
    {

        // Both timers are skipped for an always-awake guard, so it never falls asleep and never
        // shows the hand from here.
        if (!alwaysAwake)
        {
            if (awake)
            {
                timer -= Time.deltaTime;
                // With m_TimeAwake at 10, a guard woken at time zero falls asleep on the first
                // frame after about ten seconds.
                if (timer <= 0)
                {
                    Sleep();
                }
            }
            if (checkTimerForActiveHand)
            {
                timerForWakeUp -= Time.deltaTime;
                if (timerForWakeUp <= 0)
                {
                    SetHand(true);
                    checkTimerForActiveHand = false;
                }
            }
        }
    }


    public void LoadingBeforeLoadCity(DataCity _dataCity)
    {

    }
    public void LoadingBeforeStartGame_Main(float _timeAwake)
    {
        // Must run before StartGame or WakeUp, which copy this value into the countdown.
        m_TimeAwake = _timeAwake;
    }

    public void LoadingBeforeStartGame()
    {
        exclamationMark.LoadingBeforeStartGame();
        clickable.a_OnClickUp += WakeUp;
        // This overrides the Inspector value; SetAlwaysAwakeInLevel turns it back on.
        alwaysAwake = false;
        SetHand(false);
    }

    public void LoadingBeforeEndGame()
    {
        exclamationMark.LoadingBeforeEndGame();
        clickable.a_OnClickUp -= WakeUp;
    }

    public void StartGame()
    {
        if (alwaysAwake)
        {
            awake = true;
            SetActiveIconSleep(!awake);

        }
        else
        {
            awake = false;
            timer = m_TimeAwake;
        }
    }

    public void SetSkin(SpineController _spineController)
    {
        if (_spineController == null)
        {
            return;
        }
        // A null prefab keeps the current skin. The new instance is parented under trSpine and
        // centred, and its mesh renderer is handed to layerSetting before the sorting order is
        // applied.
        spineController = Instantiate(_spineController, trSpine);
        spineController.transform.localPosition = Vector3.zero;
        layerSetting.SetMeshRenderer(spineController.ReturnMeshRenderer());
        layerSetting.SetFirstOrderLayer();
    }
    public void OpenDoor()
    {

    }
    public void WakeUp()
    {
        print("WakeUp");
        timer = m_TimeAwake;
        awake = true;
        checkTimerForActiveHand = false;
        SetHand(false);
        SetActiveIconSleep(!awake);

        if (a_openGate != null)
        {
            a_openGate();
        }
    }
    public bool IsAwake()
    {
        if (!awake)
        {
            // Each call while asleep restarts the three-second wait, so polling this every frame
            // keeps the hand hidden until polling stops.
            checkTimerForActiveHand = true;
            timerForWakeUp = timeForWakeUp;
        }
        else
        {
            SetHand(false);
            checkTimerForActiveHand = false;
        }
        return awake;
    }
    public void SetAlwaysAwakeInLevel()
    {
        alwaysAwake = true;
        if (alwaysAwake)
        {
            awake = true;
            SetActiveIconSleep(!awake);

        }
        // WakeUp then restarts the timer, hides the hand and raises a_openGate; with alwaysAwake
        // set, Update no longer counts down, so the guard stays awake.
        WakeUp();
    }

    public void Sleep()
    {
        print("Sleep ");
        awake = false;
        SetActiveIconSleep(!awake);
        if (a_sleep != null)
        {
            a_sleep();
        }
    }

    public void SetHand(bool _bool)
    {
        tutorialHandManager.SetTutorialHandGamePlay(tutorialHandController_GamePlay);
        tutorialHandManager.SetActiveHand_GamePlay(_bool, tr, tr.position, false);
    }

    public void DeActiveExclamationMark()
    {
        exclamationMark.SetActive(false);
    }



    private bool _isActiveIconSleep;
    public void SetActiveIconSleep(bool _bool)
    {
        // The cached flag starts false, so a first call with false does nothing; the dialogs and
        // animations replay only when the state actually changes.
        if (_isActiveIconSleep != _bool)
        {
            _isActiveIconSleep = _bool;
            iconSleep.SetActive(_isActiveIconSleep);
            if (_bool)
            {
                StopDialog(dialog_WakeUp);
                PlayDialog(dialog_Sleep);
                PlayAnSleep();

            }
            else
            {
                StopDialog(dialog_Sleep);
                PlayDialog(dialog_WakeUp);
                PlayAnAwake();
                print("PlayAnAwake");
            }
        }

    }



    #region Sound
    public void PlayDialog(Dialogs _dialog)
    {
        SoundController.Instance.Play((int)_dialog);
    }

    public void StopDialog(Dialogs _dialog)
    {
        SoundController.Instance.Stop((int)_dialog);
    }
    #endregion


    #region Animation

    public void PlayAnAwake()
    {
        an.Play("bidarShidan");
    }
    public void PlayAnSleep()
    {
        an.Play("khabidan");
    }
    #endregion Animation
}

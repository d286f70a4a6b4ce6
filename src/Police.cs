/*
 * Drives a police character that walks to a checkpoint through the pathfinding agent, plays walk
 * or task animations on up to two optional Spine controllers, and calls back on arrival. Call sets
 * the checkpoint target and a one-shot callback, and the agent's a_reachedEnd then triggers
 * ReachedEnd. EndTask or BackToFirstPos release the unit afterward. LoadingBeforeStartGame and
 * LoadingBeforeEndGame pair up the event subscriptions. While the mood is not Playing, animations
 * are stopped every frame; they are restored once when play resumes.
 */
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData;
using Pathfinding;
using System.Collections;
using UnityEngine;
using System;

public class Police : MonoBehaviour
{
    [SerializeField] private PersonGfx personGfx;
    [SerializeField] private Transform TrSpine1;
    [SerializeField] private Transform TrSpine2;
    [SerializeField] private Vector3 offsetPosTarget;
    [SerializeField] protected AIBase aiBase;
    [SerializeField] protected Person_Ai police_Ai;
    [SerializeField] protected SpineController spineController_1;
    [SerializeField] protected SpineController spineController_2;
    [SerializeField] protected LayerSetting layerSetting;
    [SerializeField] protected Transform trTarget;
    /// <summary>
    /// Set by Call and cleared in ReachedEnd after it fires once.
    /// </summary>
    public Action a_reachedEnd;

    [SerializeField] private ExclamationMark exclamationMark;
    private Vector3 firstPos;

    public event Action a_CheckEndTargetInTutorial;

    protected Point checkPoint;
    public Unit vehicle;
    protected bool busy;
    protected Vector3 target;
    bool checkWhenChangeAgain;
    bool isActiveExclamationMark;
    public bool scapeVehicle;


    void Update()
    {
        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
        {
            // Marks the interruption so that the else branch restores the mark and animations only
            // once, on resume.
            checkWhenChangeAgain = true;

            personGfx.SetBoolMoving(false);

            if (spineController_1 != null)
            {
                spineController_1.EndAnWalk_EndGame();
                spineController_1.EndAnTask_EndGame();

            }

            if (spineController_2 != null)
            {
                spineController_2.EndAnWalk_EndGame();
                spineController_2.EndAnTask_EndGame();
            }

            exclamationMark.DeActiveWhenEndGame();
            police_Ai.SetWalk(false);
            layerSetting.ChangeLayer(false);
        }

        else
        {
            if (checkWhenChangeAgain)
            {
                exclamationMark.CheckActive_ChangeAgain();
                if (spineController_1 != null)
                {
                    spineController_1.ChangeAgain_PlayGame();
                }
                if (spineController_2 != null)
                {
                    spineController_2.ChangeAgain_PlayGame();
                }
                checkWhenChangeAgain = false;
            }
        }
    }

    /// <summary>
    /// The spawn position becomes firstPos, which BackToFirstPos returns to. Because trTarget
    /// starts there, CheckMove treats the unit as already arrived.
    /// </summary>
    public virtual void LoadingBeforeStartGame()
    {
        aiBase.a_move += CheckMove;

        SetTarget(transform.position);

        police_Ai.LoadingBeforeStartGame();
        police_Ai.a_reachedEnd += ReachedEnd;

        firstPos = transform.position;
        trTarget.position = firstPos;

        police_Ai.SetArriveEnd(false);

        exclamationMark.LoadingBeforeStartGame();
    }

    public virtual void LoadingBeforeEndGame()
    {
        aiBase.a_move -= CheckMove;

        police_Ai.LoadingBeforeEndGame();
        police_Ai.a_reachedEnd -= ReachedEnd;
        exclamationMark.LoadingBeforeEndGame();
    }

    /// <summary>
    /// Both skins are instantiated under their anchors at zero local offset. The second is created
    /// only when a first is given, and only the first one's renderer goes to layerSetting.
    /// </summary>
    public void SetSkin(SpineController _spineController_Dog, SpineController _spineController_SoldierKeeperDog = null)
    {
        if (_spineController_Dog != null)
        {
            spineController_1 = Instantiate(_spineController_Dog, TrSpine1);
            spineController_1.transform.localPosition = Vector3.zero;
            spineController_1.LoadingBeforeStartGame();
            layerSetting.SetMeshRenderer(spineController_1.ReturnMeshRenderer());

            if (_spineController_SoldierKeeperDog != null)
            {
                spineController_2 = Instantiate(_spineController_SoldierKeeperDog, TrSpine2);
                spineController_2.transform.localPosition = Vector3.zero;
                spineController_2.LoadingBeforeStartGame();
            }

            layerSetting.SetFirstOrderLayer();
        }
    }

    /// <summary>
    /// Does nothing without an agent. Otherwise it puts every visual into the walk state and hides
    /// the exclamation mark and loot.
    /// </summary>
    public void SetTarget(Vector3 _target)
    {
        if (police_Ai != null)
        {
            target = _target;
            police_Ai.SetTarget(_target);
            personGfx.SetBoolMoving(true);
            exclamationMark.SetActive(false);

            if (spineController_1 != null)
            {
                spineController_1.SetWalking(true);
                spineController_1.SetAnTask(false);
            }

            if (spineController_2 != null)
            {
                spineController_2.SetWalking(true);
                spineController_2.SetAnTask(false);
            }
            personGfx.SetActiveLoot(false);
            police_Ai.SetWalk(true);
        }
    }



    /// <summary>
    /// Called by the aiBase a_move event. Motion is forced off outside Playing mood, or when within
    /// 0.001 units of trTarget in x and y. The loot graphic shows exactly when the unit is not
    /// moving.
    /// </summary>
    public void CheckMove(bool _bool)
    {
        if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
        {
            _bool = false;
        }

        if (Vector2.Distance(transform.position, trTarget.position) < 0.001f)
        {
            _bool = false;
        }


        if (spineController_1 != null)
        {
            spineController_1.SetWalking(_bool);
        }
        if (spineController_2 != null)
        {
            spineController_2.SetWalking(_bool);
        }
        police_Ai.SetWalk(_bool);
        personGfx.SetBoolMoving(_bool);
        personGfx.SetActiveLoot(!_bool);

        layerSetting.ChangeLayer(_bool);
    }

    /// <summary>
    /// Task animations start and the Call callback runs only if a callback is pending. It is
    /// cleared afterward, so a later arrival does not repeat it.
    /// </summary>
    public void ReachedEnd()
    {
        if (a_reachedEnd != null)
        {
            if (spineController_1 != null)
            {
                spineController_1.SetWalking(false);
                spineController_1.SetAnTask(true);
            }
            if (spineController_2 != null)
            {
                spineController_2.SetWalking(false);
                spineController_2.SetAnTask(true);
            }

            police_Ai.SetWalk(false);
            a_reachedEnd();
            a_reachedEnd = null;
            personGfx.SetBoolMoving(false);

            personGfx.SetActiveLoot(true);
        }

        // The tutorial handler is also one-shot, and it runs whether or not a task callback was
        // pending.
        if (a_CheckEndTargetInTutorial != null)
        {
            a_CheckEndTargetInTutorial();
            a_CheckEndTargetInTutorial = null;

        }
    }

    /// <summary>
    /// Coroutine that shows the mark for 1.5 seconds, or ends at once if the mark is already
    /// visible.
    /// </summary>
    public IEnumerator ActiveMinuteExclamationMark()
    {
        if (exclamationMark.IsActive())
        {
            yield break;
        }
        else
        {
            exclamationMark.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            exclamationMark.SetActive(false);
        }

    }

    /// <summary>
    /// Moves trTarget to the point's position plus offsetPosTarget and records the point's vehicle.
    /// Busy becomes true here, so the callback receives true unless busy is reset before arrival.
    /// </summary>
    public virtual void Call(Point _point, Action<bool> _action,bool _playDialog)
    {
        checkPoint = _point;
        trTarget.position = checkPoint.ReturnPos() + offsetPosTarget;
        police_Ai.SetArriveEnd(false);

        a_reachedEnd = () =>
        {
            if (_action != null)
            {
                _action(busy);
            }
        };

        vehicle = checkPoint.ReturnUnit();
        // The escape flag is captured at call time. PoliceMan later uses it to pick a dialog.
        scapeVehicle = vehicle.ReturnEscape();

        busy = true;
    }

    public virtual void DoNotWork()
    {

    }

    public void DeactiveAnimationTaskAndActiveMove()
    {
        personGfx.SetChangeDirection(false);
        personGfx.SetBoolMoving(true);

        if (spineController_1 != null)
        {
            spineController_1.SetAnTask(false);
        }

        if (spineController_2 != null)
        {
            spineController_2.SetAnTask(false);
        }
    }

    /// <summary>
    /// Sends the unit back toward its spawn point and forgets the checkpoint, but leaves busy and
    /// vehicle untouched.
    /// </summary>
    public virtual void BackToFirstPos()
    {
        personGfx.SetChangeDirection(false);
        personGfx.SetBoolMoving(true);
        exclamationMark.SetActive(false);

        if (spineController_1 != null)
        {
            spineController_1.SetAnTask(false);
        }

        if (spineController_2 != null)
        {
            spineController_2.SetAnTask(false);
        }

        trTarget.position = firstPos;
        police_Ai.SetArriveEnd(false);

        checkPoint = null;

    }

    public void DoNullCheckPoint() => checkPoint = null;

    /// <summary>
    /// The base version only updates busy and drops the vehicle. The other flags are for overrides.
    /// </summary>
    public virtual void EndTask(bool _busy, bool _doneTask, bool _isCorrupted, bool _playAcceptDialog)
    {
        SetBusy(_busy);
        vehicle = null;
    }

    public virtual void SetBusy(bool _bool)
    {
        busy = _bool;
    }

    public bool IsBusy() => busy;

    public Unit ReturnVehicle() => vehicle;

    public Point ReturnPoint() => checkPoint;

    public void Scan()
    {
        police_Ai.MenuScan();
    }

    /// <summary>
    /// Mirrors the unit horizontally by negating scale x. For example, 1 becomes -1, and a second
    /// call restores 1.
    /// </summary>
    public void ChangeDirection()
    {
        transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }

}

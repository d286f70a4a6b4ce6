/*
 * Moves a Transform in one of several modes chosen by permission flags: linear lerp, eased lerp
 * through animation curves, constant-speed MoveTowards, follow lerp, or steady left/right drift. A
 * SetInformation method fixes start, target, duration and an end callback, and the matching
 * SetPermission method then turns the mode on. Update advances these modes only while the game is
 * Playing, unless permisionAlways lifts that rule, and never while Paused; follow mode is ticked
 * from LateUpdate with no game-state check. The ftime/tTime pair is the progress shared by all
 * lerp and follow modes.
 */
using Pathfinding;
using System.Timers;
using UnityEngine;
using Timer = System.Timers.Timer;
public class Move : MonoBehaviour
{
    [SerializeField] protected Transform tr;
    [SerializeField] private float distanceTarget;
    [SerializeField] private bool permisionAlways;
    [SerializeField] private float m_rightLimit;
    [SerializeField] private float m_leftLimit;
    public AnimationCurve animationCurve_EaseOut;
    public AnimationCurve animationCurve_EaseIn;
    private float speedMove;
    private float speedMoveForMoveToward;
    private protected Vector3 start, target;
    private float ftime, tTime, timeArrive;
    public bool permissionAutoMove_follow;
    /// <summary>
    /// Each flag enables one motion mode; the timers clear the lerp and follow flags when a move
    /// completes.
    /// </summary>
    private bool permissionAutoMoveByLerp, permissionAutoMoveByMoveToward, permissionRightMove, permissionLeftMove,permissionMoveEaseOutLerp,permissionMoveEaseInLerp;

    float _firstPos, _secondPos;
    public event System.Action<float, float, float> a_moveToWard;
    public event System.Action action;
    public void LoadingBeforeStartGame()
    {
        target = start;
        permissionAutoMoveByLerp = false;
        permissionMoveEaseOutLerp = false;
        permissionMoveEaseInLerp = false;

    }
    void Start()
    {
      

    }
    private void LateUpdate()
    {
        if (permissionAutoMove_follow == true)
        {
            if (TimerAutoMove())
            {
                FollowMove();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (GameManager.ReturnMoodGame() == GameManager.MoodGame.Pause)
            return;
        if (permisionAlways == false && GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
            return;
      
        if (permissionAutoMoveByMoveToward == true)
        {
            MovementByMoveToWard();
        }
        if (permissionAutoMoveByLerp == true && TimerAutoMove())
        {


            MovementByLerp();
               
          

        }
        if (permissionMoveEaseOutLerp == true && TimerAutoMoveByEaseOutLerp())
            MovementByLerp();

        // The else belongs to this if, so left or right drift runs only while the ease-in mode is
        // off.
        if (permissionMoveEaseInLerp == true)
        {
            if (TimerAutoMoveByEaseInLerp() == true)
                MovementByLerp();
        }

            
        else
        {
            if (permissionRightMove == true)
            {
                RightMove();
            }
            else if (permissionLeftMove == true)
            {
                LeftMove();
            }
        }

    }
    /// <summary>
    /// Advances linear progress and returns true while a step should run; the call after ftime
    /// reaches 1 resets progress, clears every lerp and follow flag, fires the end callback and
    /// returns false. Example: a timeArrive of 0.5 with 0.1 s frames gives ftime values of 0.2
    /// through 1.0 over five steps. Vector3.Lerp clamps, so the fifth step lands on the target and
    /// the sixth call ends the move.
    /// </summary>
    public bool TimerAutoMove()
    {

        if (ftime >= 1)
        {
            ftime = tTime = 0;
            permissionAutoMoveByLerp = false;
            permissionAutoMove_follow = false;
            permissionMoveEaseInLerp = false;
            permissionMoveEaseOutLerp = false;
            if(action != null)
            action();
            return false;
        }
        tTime += Time.deltaTime;
        ftime = tTime / timeArrive;

        return true;
    }

    /// <summary>
    /// Same as TimerAutoMove, but the raw progress goes through the ease-out curve. The curved
    /// value, not elapsed time, is tested against 0.99, so a curve that never reaches 0.99 never
    /// ends the move.
    /// </summary>
    public bool TimerAutoMoveByEaseOutLerp()
    {
        if (ftime >= 0.99)
        {
            ftime = tTime = 0;
            permissionAutoMoveByLerp = false;
            permissionAutoMove_follow = false;
          
            permissionMoveEaseOutLerp = false;
            permissionMoveEaseInLerp = false;

            if (action != null)
                action();
            return false;
        }
        tTime += Time.deltaTime;
        ftime = tTime / timeArrive;
        ftime = animationCurve_EaseOut.Evaluate(ftime);

        return true;
    }

    /// <summary>
    /// Ease-in counterpart that uses animationCurve_EaseIn under the same 0.99 end rule.
    /// </summary>
    public bool TimerAutoMoveByEaseInLerp()
    {
        if (ftime >= 0.99)
        {
            ftime = tTime = 0;
            permissionAutoMoveByLerp = false;
            permissionAutoMove_follow = false;
            permissionMoveEaseOutLerp = false;
            permissionMoveEaseInLerp = false;

            if (action != null)
                action();
            return false;
        }
        tTime += Time.deltaTime;
        ftime = tTime / timeArrive;
        ftime = animationCurve_EaseIn.Evaluate(ftime);

        return true;
    }

    public void MovementByLerp()
    {
        _firstPos = tr.position.x;

        // ftime is already curved when an eased mode is running, so this one step serves all three
        // lerp modes.
        tr.position = Vector3.Lerp(start, target, ftime);
        _secondPos = tr.position.x;

        if (a_moveToWard != null)
            a_moveToWard(_firstPos, _secondPos, Time.deltaTime);


    }
    public void MovementByEaseOutLerp()
    {

    }
    public void FollowMove()
    {
      
        tr.position = Vector3.Lerp(start, target, ftime);

    }
    public void MovementByMoveToWard()
    {
      
        // Only the x gap decides arrival; once it is within distanceTarget, the mode switches off
        // and the callback fires instead of moving.
        if (Mathf.Abs(tr.position.x - target.x) < distanceTarget)
        {
         
            permissionAutoMoveByMoveToward = false;
            if(action != null)
            action();
            return;
        }
            


        tr.position = Vector3.MoveTowards(tr.position, target, speedMoveForMoveToward * Time.deltaTime);

    }

    public void LeftMove()
    {
        tr.position += Vector3.left * speedMove * Time.deltaTime;



    }
    public void RightMove()
    {
        tr.position += Vector3.right * speedMove * Time.deltaTime;

    }
    public void ChangeDirection()
    {


        // Mirrors the object horizontally by flipping the sign of its x scale; a second call
        // restores it.
        tr.localScale = new Vector3(-1 * tr.localScale.x, tr.localScale.y, tr.localScale.z);
    }
    /// <summary>
    /// Snaps the Transform to the start and resets progress; the permission flag must still be set
    /// separately. If start and target x already lie within distanceTarget, progress is preset to
    /// 1, so the first timer call ends the move and fires the callback.
    /// </summary>
    public void SetInformationForAutoMoveByLerp(Vector3 _startPos, Vector3 _target, float _timeArrive,System.Action _actionEndMove)
    {
        action = null;
        start = _startPos;
        tr.position = start;
        target = _target;
        timeArrive = _timeArrive;
        action = _actionEndMove;
        tTime = ftime = 0;
        if (Mathf.Abs(start.x - target.x) < distanceTarget)
        {
            tTime = timeArrive;
            ftime = 1;
        }
       








    }

    /// <summary>
    /// The same setup serves both eased modes; pair it with SetPermissionAutoMoveByEaseOutLerp or
    /// SetPermissionAutoMoveByEaseInLerp.
    /// </summary>
    public void SetInformationEaseOutLerp(Vector3 _startPos, Vector3 _target, float _timeArrive, System.Action _actionEndMove)
    {
        action = null;
        start = _startPos;
        tr.position = start;
        target = _target;
        timeArrive = _timeArrive;
        action = _actionEndMove;
        tTime = ftime = 0;
        if (Mathf.Abs(start.x - target.x) < distanceTarget)
        {
            tTime = timeArrive;
            ftime = 1;
        }








    }
    /// <summary>
    /// There is no duration here: speed comes from SetSpeedMoveForMoveToward, and arrival is
    /// decided by distanceTarget.
    /// </summary>
    public void SetInformationForAutoMoveByMoveToward(Vector3 _startPos, Vector3 _target,System.Action _action)
    {
        action = null;
        start = _startPos;
        tr.position = start;
        target = _target;
        action = _action;
        tTime = ftime = 0;
    }
    public void SetSpeedMove(float _amount)
    {
        speedMove = _amount;
    }
    public void SetSpeedMoveForMoveToward(float _amount)
    {
        speedMoveForMoveToward = _amount;
    }
       
    /// <summary>
    /// Turning a mode off also drops its progress and pending callback, so a stopped move never
    /// reports completion.
    /// </summary>
    public void SetPermissionAutoMoveByLerp(bool _bool)
    {
        permissionAutoMoveByLerp = _bool;
        if(_bool == false)
        {
            tTime = ftime = 0;
            action = null;
        }
    }

    public void SetPermissionAutoMoveByEaseOutLerp(bool _bool)
    {
        permissionMoveEaseOutLerp = _bool;
        if (_bool == false)
        {
            tTime = ftime = 0;
            action = null;
        }
    }
    public void SetPermissionAutoMoveByEaseInLerp(bool _bool)
    {
        permissionMoveEaseInLerp = _bool;
        if (_bool == false)
        {
            tTime = ftime = 0;
            action = null;
        }
    }
    public void GetAmountToPermissionFollowAutoMove(bool _bool)
    {
        permissionAutoMove_follow = _bool;

        if (_bool == false)
        {
            tTime = ftime = 0;
            action = null;
        }
    }
    public void SetPermissionAutoMoveByMoveToward(bool _bool)
    {
        permissionAutoMoveByMoveToward = _bool;

    }
    public void SetPermissionLeftMove(bool _bool)
    {
        permissionLeftMove = _bool;
    }
    public void SetPermissionRightMove(bool _bool)
    {
        permissionRightMove = _bool;
    }
    public void SetPermissionAlways(bool _bool)
    {
        permisionAlways = _bool;
    }
  
    public float ReturnDistanceTarget()
    {
        return distanceTarget;

    }
    
}

/*
 * Flies one pooled reward icon in two legs. The first leg moves it from the start backwards, away
 * from the target, and then sets "ArriveFirstTarget" on the Animator. The second leg starts when
 * EndAnimationWhenArriveFirstTarget is called and moves the icon from that point to the target. At
 * the end it invokes the callback, plays the "ArriveSecondTarget" state and deactivates half a
 * second later. The use flag marks whether the pool entry is busy.
 */
using UnityEngine;
using UnityEngine.UI;

public class VitualReciveReward : MonoBehaviour
{
    [SerializeField] private bool use;

    [SerializeField] private float timeMove;
    [SerializeField] private float timeFirstMove;
    [SerializeField] private float timetargetMove;
    [SerializeField] private Transform tr;
    [SerializeField] private Image image;
    [SerializeField] private float ratioDistance;
    [SerializeField] private Animator an;
    [SerializeField] private Vector3 posMiddle;
    private Vector3 firstTarget;
    private Vector3 secondTarget;


    private Vector3 startPos;
    private Vector3 targetPos;

    public float fMove, tMove;

    private bool permissionMove;

    public event System.Action a_EndMove;

    private void Update()
    {
        if (permissionMove)
        {
            Move();
        }
    }

    public void LoadingBeforeStartGame()
    {
        use = false;
        permissionMove = false;
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetInfo(Transform trParent, Sprite _sprite, Vector3 _posStart, Vector3 _posTarget, System.Action _endMove)
    {
        a_EndMove = _endMove;
        image.sprite = _sprite;
        startPos = _posStart;

        FindMiddleStartAndTarget(_posStart, _posTarget);
        StartMove();

        if (trParent != null)
        {
            tr.parent = trParent;
        }

        tr.position = startPos;
        SetActive(true);
    }

    public bool ReturnIsActive()
    {
        return use;
    }

    public void SetActive(bool _bool)
    {
        use = _bool;
        gameObject.SetActive(_bool);
    }

    public void FindMiddleStartAndTarget(Vector3 _start, Vector3 _target)
    {
        posMiddle = (_start + _target) / 2;
        // The first stop lies behind the start, opposite the target. For example, a start at 0, a
        // target at 10 and a ratio of 0.2 put it at -2.
        firstTarget = _start + (_target - _start) * -ratioDistance;
        secondTarget = _target;
    }

    public void Move()
    {
        // Completion is checked on the frame after fMove reaches 1. Vector3.Lerp clamps, so that
        // last frame lands exactly on the target. A timeMove of zero gives infinity, which ends
        // the leg at once.
        if (fMove >= 1)
        {
            fMove = tMove = 0;
            EndMove();
        }
        else
        {
            tMove += Time.deltaTime;
            fMove = tMove / timeMove;

            if (startPos != targetPos)
            {
                tr.position = Vector3.Lerp(startPos, targetPos, fMove);
            }
        }
    }

    public void StartMove()
    {
        fMove = tMove = 0;
        timeMove = timeFirstMove;
        targetPos = firstTarget;
        permissionMove = true;
    }

    public void EndMove()
    {
        fMove = tMove = 0;

        // Comparing targetPos with firstTarget tells which leg just ended.
        if (targetPos == firstTarget)
        {
            ActiveAnWhenArriveFirstTarget();
        }
        else
        {
            a_EndMove?.Invoke();
            ArriveSecondTarget();
        }
        // Update stays idle until the next leg is started.
        permissionMove = false;
    }

    public void Deactive()
    {
        an.SetBool("ArriveSecondTarget", false);
        SetActive(false);
    }

    public void ActiveAnWhenArriveFirstTarget()
    {
        an.SetBool("ArriveFirstTarget", true);
    }

    public void EndAnimationWhenArriveFirstTarget()
    {
        an.SetBool("ArriveFirstTarget", false);
        startPos = firstTarget;
        targetPos = secondTarget;
        timeMove = timetargetMove;
        permissionMove = true;
    }

    public void ArriveSecondTarget()
    {
        an.SetBool("ArriveSecondTarget", true);
        // Deactive runs after 0.5 s, frees the entry for reuse and clears the Animator bool.
        Invoke(nameof(Deactive), 0.5f);
    }
}

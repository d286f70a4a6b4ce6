/*
 * Shows a character and walks it to a target point when Go is called, keeps it there while a
 * countdown lasts, then walks it back to its start and hides it. Move performs the lerp and calls
 * ArriveTarget or ArriveFirstPos on arrival, and the Animator "Move" flag follows the walking
 * state.
 */
using UnityEngine;

public class MusicianPerson : MonoBehaviour
{
    [SerializeField] private LayerSetting layerSetting;
    [SerializeField] private Animator an;
    [SerializeField] private Transform tr;
    [SerializeField] private Vector3 firstPos;
    [SerializeField] private Vector3 targetPos;
    [SerializeField] private Move move;
    [SerializeField] private float timeMove;
    private float timeEndMusice;
    private bool moving;
    /// <summary>
    /// Seconds left before Back runs. Go adds to it and FixedUpdate subtracts, so calling Go again
    /// before it runs out lengthens the stay.
    /// </summary>
    private float timeCash;
    private bool active;
    private bool arriveTarget;

    private void Start()
    {
        layerSetting.SetFirstOrderLayer();
        SetActive(false);
    }
    private void FixedUpdate()
    {
        // Back clears active, so the countdown stops and Back is not called again on every step.
        if (active)
        {
            timeCash -= Time.fixedDeltaTime;
            if(timeCash <= 0)
            {
                Back();
            }
        }
    }

    public void Go(float _timeEndMusic)
    {
        SetActive(true);

        if (!arriveTarget)
        {
            move.SetInformationForAutoMoveByLerp(tr.position, targetPos, timeMove, ArriveTarget);
            // If the target lies left (direction x negative) but scale x is positive, the signs
            // differ and the character flips to face the way it walks.
            if (Mathf.Sign((targetPos - transform.position).normalized.x) != Mathf.Sign(transform.localScale.x))
            {
                move.ChangeDirection();
            }
            move.SetPermissionAutoMoveByLerp(true);
            SetAnMove(true);
        }
        active = true;
        timeCash += _timeEndMusic; 
    }

    public void Back()
    {
        active = false;
        arriveTarget = false;
        move.SetInformationForAutoMoveByLerp(tr.position, firstPos, timeMove, ArriveFirstPos);
        if (Mathf.Sign((firstPos - transform.position).normalized.x) != Mathf.Sign(transform.localScale.x))
        {
            move.ChangeDirection();
        }
        move.SetPermissionAutoMoveByLerp(true);
        SetAnMove(true);
        arriveTarget = false;
    }
    public void ArriveTarget()
    {
        SetAnMove(false);
        arriveTarget = true;
    }
    public void ArriveFirstPos()
    {
        SetAnMove(false);
        SetActive(false);
    }
    public void SetAnMove(bool _bool)
    {
        // Writes to the Animator only when the state actually changes.
        if(moving != _bool)
        {
            moving = _bool;
            an.SetBool("Move", moving);
        }
    }
    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
    }
}

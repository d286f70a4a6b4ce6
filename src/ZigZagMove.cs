/*
 * Moves an image from a start point toward a target's height while it sways sideways along its
 * right axis. Active converts a world start to a canvas point when needed, places the object
 * there, resets the timers and shows it. Each frame the image's vertical flip is updated first,
 * and then it moves. When progress reaches 1, the object deactivates, and that stops Update.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class ZigZagMove : MonoBehaviour
{
    public RectTransform tr;
    public Canvas canvs;
    public Image sr;
    public float timeArrive;
    public float moveSpeed = 5f;
    public float frequency = 20f;
    public float magnitude = 0.5f;
    private Transform trTarget;
    private Vector3 trStart;
    private float t, f;
    private bool isActive;
    private bool facingUp = true;

    private Vector3 pos;
    private Vector3 localScale;

    private void Start()
    {
        pos = transform.position;
        localScale = transform.localScale;
        t = f = 0;
    }

    private void Update()
    {
        CheckWhereToFaceVertical();
        MoveUp();
    }

    public void SetInfo(Vector3 _trStart, Transform _trTarget, Sprite _sprite, bool _isUi)
    {
        trStart = _trStart;
        trTarget = _trTarget;
        Active(_sprite, _isUi);
    }

    public void Active(Sprite _sprite, bool _isUi)
    {
        if (_isUi == false)
        {
            trStart = ConvertWorldPointToUiPoint.Instance.ReturnPoint(canvs, trStart);
        }
        transform.position = trStart;
        pos = tr.position;
        localScale = transform.localScale;
        transform.gameObject.SetActive(true);
        sr.sprite = _sprite;
        sr.preserveAspect = true;
        t = f = 0;
        facingUp = true;
        isActive = true;
    }

    public void DeActive()
    {
        transform.gameObject.SetActive(false);
        isActive = false;
    }

    private void CheckWhereToFaceVertical()
    {
        // This check runs before MoveUp, so the final frame still moves. Mathf.Lerp clamps, so
        // that frame ends on the target's height.
        if (f >= 1)
        {
            DeActive();
            facingUp = false;
        }

        // Flips the sign of scale.y to match facingUp. Active resets facingUp, so a flipped image
        // turns upright again on the next check.
        if (facingUp && localScale.y < 0f || !facingUp && localScale.y > 0f)
        {
            localScale.y *= -1f;
        }

        tr.localScale = localScale;
    }

    private void MoveUp()
    {
        t += Time.deltaTime;
        // For example, with timeArrive 2, after one second f is 0.5 and y is halfway between start
        // and target. The target's y is read every frame, and x stays fixed.
        f = t / timeArrive;

        float posY = Mathf.Lerp(trStart.y, trTarget.position.y, f);
        pos = new Vector3(pos.x, posY, pos.z);

        // The sway is magnitude times sin(Time.time × frequency). With frequency 20, one cycle
        // takes about 0.31 s. It uses global time, so Active does not reset its phase.
        tr.position = pos + tr.right * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    private void MoveDown()
    {
        pos -= trTarget.position * Time.deltaTime * moveSpeed;
        tr.position = pos + tr.right * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    public bool ReturnIsActive()
    {
        return isActive;
    }
}

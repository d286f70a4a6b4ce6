/*
 * Moves a sprite from trStart's height to trTarget's height over timeArrive seconds while it
 * wobbles sideways along a sine wave. Each frame, Update first checks the vertical facing, which
 * hides the sprite once the trip is complete, and then advances the motion. A left mouse click
 * restarts the trip through Active. Progress is kept in t and f, and pos holds the path point
 * without the wobble, to which the sine offset is added.
 */
using UnityEngine;

public class SineFlipedMove : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float frequency = 20f;
    public float magnitude = 0.5f;
    bool facingRight = true;
    bool facingUp = true;
    Vector3 pos, localScale;

    public Transform trStart, trTarget;
    public SpriteRenderer sr;
    /// <summary>
    /// Seconds the trip takes; f reaches 1 when t equals this value.
    /// </summary>
    public float timeArrive;
    public GameObject prefab;


    /// <summary>
    /// t counts seconds since Active, and f is t divided by timeArrive.
    /// </summary>
    float t;
    float f;


    // Use this for initialization
    void Start()
    {
        pos = transform.position;
        localScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {

        // CheckWhereToFaceVertical runs before MoveUp, so it sees f from the previous frame and
        // hides the sprite one frame after arrival.
        CheckWhereToFaceVertical();
        MoveUp();

        if (Input.GetMouseButtonDown(0))
        {
            Active();
        }
    }

    public void Active()
    {
        transform.position = trStart.position;
        pos = transform.position;
        localScale = transform.localScale;
        gameObject.SetActive(true);
        sr.enabled = true;

        // Resetting t and f makes the next MoveUp start the lerp again from trStart.
        t = f = 0;

    }

    /// <summary>
    /// Only hides the renderer; the object stays active and Update keeps running.
    /// </summary>
    public void DeActive()
    {
        sr.enabled = false;
    }

    /// <summary>
    /// Faces right when pos.x is below -7 and left when it is above 7; between those limits the
    /// last facing is kept.
    /// </summary>
    void CheckWhereToFaceHorizontal()
    {
        if (pos.x < -7)
        {
            facingRight = true;
        }
        else if (pos.x > 7)
        {
            facingRight = false;
        }

        if ((facingRight && localScale.x < 0) || (!facingRight && localScale.x > 0))
            localScale.x *= -1;

        transform.localScale = localScale;
    }

    /// <summary>
    /// When f reaches 1, the sprite is hidden and facingUp turns false, which flips localScale.y
    /// negative. It flips back only once pos.y drops below -4.
    /// </summary>
    void CheckWhereToFaceVertical()
    {
        if (pos.y < -4)
        {
            facingUp = true;
        }
        else if (f >= 1)
        {
            DeActive();
            facingUp = false;
        }

        if ((facingUp && localScale.y < 0) || (!facingUp && localScale.y > 0))
            localScale.y *= -1;

        transform.localScale = localScale;
    }

    /// <summary>
    /// Advances pos along transform.right at moveSpeed units per second and adds a sine offset
    /// along transform.up.
    /// </summary>
    void MoveRight()
    {
        pos += transform.right * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    void MoveLeft()
    {
        pos -= transform.right * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    /// <summary>
    /// Mathf.Lerp clamps f to the range 0 to 1, so after timeArrive the height stays at trTarget's
    /// y. For example, with trStart y 0, trTarget y 4 and timeArrive 2, after 1 second f is 0.5 and
    /// y is 2.
    /// </summary>
    void MoveUp()
    {
        t += Time.deltaTime;
        f = t / timeArrive;
        var lerp = Mathf.Lerp(trStart.position.y, trTarget.position.y, f);
        pos = new Vector3(pos.x, lerp, pos.z);

        // The offset uses Time.time rather than t, so its phase follows the global clock, not the
        // start of the trip.
        transform.position = pos + transform.right * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    void MoveDown()
    {
        pos -= trTarget.position * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.right * Mathf.Sin(Time.time * frequency) * magnitude;
    }



}

/*
 * Moves this object to the left of the camera's right edge by a distance that grows or shrinks
 * with the screen aspect. Set first puts trRightPoint on that edge and then SetSize measures from
 * it, so the order of the two calls matters.
 */
using UnityEngine;

public class PositionPolice : MonoBehaviour
{
    [SerializeField] private float minFar;
    [SerializeField] private float maxFar;
    [SerializeField] private Transform tr;
    [SerializeField] private Camera myCamera;
    [SerializeField] private Transform trCamera;
    [SerializeField] private Transform trRightPoint;

    [SerializeField] private float MinSize;
    [SerializeField] private float MaxSize;
    [SerializeField] private float MinAspect;
    [SerializeField] private float MaxAspect;
    public float mainSize;
    public float NowAspect;
    public float AmountDivision;
    public float far;

    public float PosX;
    private float heightCamera;
    private float halfWidthCamera;
    private float widthCamera;
    private void OnEnable()
    {
        Set();
    }

    private void Start()
    {
    }

    private void Update()
    {

    }

    public void LoadingBeforeStartGame()
    {
    }
    public void LoadingBeforeEndGame()
    {
    }

    public void Set()
    {
        SetRightPoint();
        SetSize();
    }
    public void SetSize()
    {

        if (myCamera != null)
        {

            NowAspect = myCamera.aspect;
            AmountDivision = NowAspect - MinAspect;
            // Normalises the aspect between MinAspect and MaxAspect: with 1.5 and 2.0, an aspect
            // of 1.75 gives 0.5, which places far halfway. Mathf.Lerp clamps, so wider or narrower
            // screens pin far to maxFar or minFar.
            AmountDivision /= MaxAspect - MinAspect;
            far = Mathf.Lerp(minFar, maxFar, AmountDivision);

            PosX = trRightPoint.position.x - far;

            tr.position = new Vector3(PosX, tr.position.y, tr.position.z);
        }
    }


    public void SetRightPoint()
    {

        // An orthographic size of 5 gives a height of 10; at aspect 1.6 the width is 16, so the
        // edge sits 8 units to the right of the camera.
        heightCamera = myCamera.orthographicSize * 2f;
        widthCamera = heightCamera * myCamera.aspect;
        halfWidthCamera = widthCamera / 2f;
        trRightPoint.position = new Vector3(trCamera.position.x + halfWidthCamera, trRightPoint.position.y, trRightPoint.position.z);
    }
}

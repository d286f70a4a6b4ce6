/*
 * Drives a 2D orthographic camera. At start it sizes the view from the screen aspect, places the
 * camera child for that aspect, and records the size and position as the resting state. Each frame
 * it sends left mouse presses and releases to the topmost registered Clickable under the cursor,
 * but not while the pointer is over UI or the game is outside the Playing mood. Horizontal moves
 * are clamped so the view stays between leftLimit and rightLimit, and the motion itself is handed
 * to the Move component. A separate timed tween zooms toward a group of units and back, anchored
 * on the resting size and position.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.EventSystems;


public class CameraController : MonoBehaviour
{
    /// <summary>
    /// Holds the Clickable picked by the latest press or release; it is reset to null before every
    /// pick.
    /// </summary>
    public Clickable click;
    /// <summary>
    /// Set in Awake to the last CameraController that woke; other code reaches the camera through
    /// it.
    /// </summary>
    static public CameraController instance;
    /// <summary>
    /// Static, so one registry is shared by every controller and survives scene loads; the pick
    /// loop skips null entries.
    /// </summary>
    public static List<Clickable> clickables = new List<Clickable>();
    
    [SerializeField] Camera myCamera;
    [SerializeField] Move move;
    [SerializeField] Transform trCamera;
    [SerializeField] Transform trFollow;
    [SerializeField] Vector3 offset;
    [SerializeField] float timeArrive;
    [SerializeField] float timeArriveAutoMove;
    [SerializeField] float timeArriveForAutoRightLimit;
    /// <summary>
    /// leftLimit and rightLimit bound the view's edges in world X, not the camera centre; CheckPos
    /// turns them into centre bounds using halfWidth.
    /// </summary>
    [SerializeField] float leftLimit;

    [SerializeField] float rightLimit;
    [SerializeField] float downPointY;
    [SerializeField] float downPointYFor4_3;
    [SerializeField] float downPointYForOtherSize;

    [Header("Pos")]
    [SerializeField] Vector3 pos_4_3;
    [SerializeField] Vector3 pos_other;

    [Header("Size")]
    [SerializeField] float MinAspect;
    [SerializeField] float MaxAspect;
    [SerializeField] float specialAspect;
    [SerializeField] float MinSize;
    [SerializeField] float MaxSize;

    [Header("ActiveObvirexRobot")]
    [SerializeField] float timeChangeSizeCamera_RobotObvirex;
    [SerializeField] Vector3 OffsetPosCamera_ObvirexRobot;
    [SerializeField] float valueChangeSizeCamera_ObvirexRobot;
    /// <summary>
    /// Resting orthographic size captured by SetSize; the zoom tween starts from it and the unzoom
    /// returns to it.
    /// </summary>
    float mainSize;
    float width;
    float halfWidth;
    float height;
    float halfHeight;
    float NowAspect;
    float AmountDivision;
    float tMove;
    float fMove;
    bool permissionMove;
    bool permissionAutoRightMove;






    /// <summary>
    /// The zoomed-in size, equal to mainSize minus valueChangeSizeCamera_ObvirexRobot.
    /// </summary>
    float sizeActiveRobotObvirex;
    /// <summary>
    /// While true, Update advances the zoom tween once per frame.
    /// </summary>
    bool changeSize_ActiveObvirexRobot;
    float startSizeCamera_ActiveObvirexRobot;
    float targetSizeCamera_ActiveObvirexRobot;
    float fTimeChangeSize_ObvirexRobot;
    float tTimeChangeSize_ObvirexRobot;

    /// <summary>
    /// Resting position captured in Start after ChangePosCamera; the zoom starts from it and the
    /// unzoom returns to it.
    /// </summary>
    Vector3 mainPos;
    Vector3 newPos_ObvirexRobot;
    Vector3 startPos_ObvirexRobot;
    Vector3 targetPos_ObvirexRobot;
 
    Vector3 startPos;
    Vector3 targetPos;
    

    private void Awake() {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {                
        // The size has to be set first, because FindCameraDimensions reads width and height from
        // orthographicSize.
        SetSize();        
        FindCameraDimensions();
        ChangePosCamera();
        mainPos = transform.position;
        PoliceManager.Instance.SetPositionPolice();
    }

    // Update is called once per frame
    void Update()
    {
        if (myCamera==null)
        {
            return;
        }      

        // Either edge of the left button starts a pick; Clickable then tells the two apart.
        if (Input.GetMouseButtonDown(0)||Input.GetMouseButtonUp(0))
        {
            Clickable();
        };

        if (changeSize_ActiveObvirexRobot)
        {
            ChangeSizeCamera_ActiveObvirexRobot();
        }

    }

    

    public void LoadingBeforeLoadGame()
    {
        
    }

    public void LoadingBeforeLoadCity()
    {
        
    }

    public void LoadingBeforeStartGame()
    {
        // Recomputes halfWidth first, because CheckPosX clamps with it.
        FindCameraDimensions();
        // Snaps only X to the followed target plus offset, clamped to the limits; Y and Z stay
        // where they are.
        transform.position = new Vector3(CheckPosX(trFollow.position+offset),transform.position.y,transform.position.z);
        // Adds each MonoBehaviour found by FindObjectsOfType that is a Clickable. Unlike
        // AddListClickable, this does not check for entries already in the list.
        clickables.AddRange(System.Linq.Enumerable.OfType<Clickable>(FindObjectsOfType<MonoBehaviour>()));
    }

    /// <summary>
    /// Caches the full and half view size in world units. For example, size 5 and aspect 1.6 give
    /// height 10, width 16 and halfWidth 8.
    /// </summary>
    public void FindCameraDimensions()
    {
        height = myCamera.orthographicSize * 2;
        width = (height) * myCamera.aspect;
        halfHeight = height / 2f;
        halfWidth = width / 2f;
        var pos = transform.position;
        var posLR = pos;
        posLR.x = halfWidth;
        posLR = transform.position;
        pos = transform.position;
        posLR.y = halfHeight;
    }

    public void ChangePosCamera()
    {
        height = myCamera.orthographicSize * 2;
        width = (height) * myCamera.aspect;
        NowAspect = myCamera.aspect; 
        // An aspect within 0.01 of MinAspect counts as a match, since screen aspects are rarely
        // exact; 1024x768 gives 1.3333.
        if (Mathf.Abs(NowAspect-MinAspect)<0.01f)
        {
            trCamera.localPosition = pos_4_3;
        }
        else
        {
            trCamera.localPosition = pos_other;
        }
    }

    public void SetSize()
    {
        if (myCamera!=null)
        {
            NowAspect = myCamera.aspect;
            // Normalises the aspect into the configured range. With MinAspect 1.33, MaxAspect 2
            // and aspect 1.67, AmountDivision is about 0.5 and the size lands midway. Mathf.Lerp
            // clamps, so the narrowest aspects get MaxSize and the widest get MinSize.
            AmountDivision = NowAspect - MinAspect;
            AmountDivision /= MaxAspect - MinAspect;
            myCamera.orthographicSize = Mathf.Lerp(MaxSize, MinSize, AmountDivision);
            mainSize = myCamera.orthographicSize;
            sizeActiveRobotObvirex = mainSize - valueChangeSizeCamera_ObvirexRobot;
        }
    }
    
    /// <summary>
    /// Duplicates are ignored, so a Clickable is tested at most once per pick.
    /// </summary>
    public static void AddListClickable(Clickable _clickable)
    {
        if (!clickables.Contains(_clickable))
        {
            clickables.Add(_clickable);
        }
    }
    public static void RemoveListClickable(Clickable _clickable)
    {
        if (clickables.Contains(_clickable))
        {
            clickables.Remove(_clickable);
        }
    }

    List<int> overlapClicks = new List<int>();

    public void Clickable()
    {
        // Outside the Playing mood, both presses and releases are ignored.
        if (GameManager.ReturnMoodGame()!=GameManager.MoodGame.Playing)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {   
            // A press over UI returns from the whole method, so a release in the same frame is
            // skipped as well.
            if(PointerOnUi()){
                return;
            }

            click=null;
            // Walks from the end of the list and keeps the hit with the highest ReturnOverLap.
            // Because the test is strict, ties keep the first hit seen, which is the entry nearest
            // the end of the list.
            for (int i = clickables.Count-1; i >=0; i--)
            { 
                if (clickables[i]!=null)
                {
                    // The mouse point is converted with Camera.main, not with myCamera.
                    if (clickables[i].CheckClick(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
                    {  
                        if (click == null)
                        {
                            click = clickables[i];
                        }
                        else if (clickables[i].ReturnOverLap() > click.ReturnOverLap())
                        {
                            click = clickables[i];
                        }
                    }
                    
                }
                
            }

            if (click!=null)
            {
                click.OnClickDown();
            }
        
        } 
        
        // The release makes a fresh pick, so OnClickUp goes to whatever is topmost under the
        // cursor now, which may not be the object that got OnClickDown.
        if (Input.GetMouseButtonUp(0))
        {
            if(PointerOnUi()){
                return;
            }

            click=null;

            for (int i = clickables.Count-1; i >=0; i--)
            { 
                if (clickables[i]!=null)
                {
                    if (clickables[i].CheckClick(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
                    {  
                        if (click == null)
                        {
                            click = clickables[i];
                        }
                        else if (clickables[i].ReturnOverLap() > click.ReturnOverLap())
                        {
                            click = clickables[i];
                        }
                    }
                    
                }
                
            }

            if (click!=null)
            {
                click.OnClickUp();
            }
        }
    }
    
    /// <summary>
    /// Switches timeArrive to the auto-move duration, then asks Move to lerp from the current
    /// position to the clamped follow X.
    /// </summary>
    public void GetInformationMovement()
    {
        timeArrive = timeArriveAutoMove;
        startPos = transform.position;
        targetPos = new Vector3(CheckPosX(trFollow.position+offset),transform.position.y,transform.position.z);
        move.SetInformationForAutoMoveByLerp(startPos, targetPos, timeArrive, null);        
        move.GetAmountToPermissionFollowAutoMove(true);
    }

    /// <summary>
    /// The target is the current X plus rightLimit, clamped by CheckPosX. For example, with
    /// rightLimit 10, halfWidth 4 and X 3, the target 13 is clamped to 6.
    /// </summary>
    public void AutoMoveToRightLimit()
    {
        startPos = transform.position;
        Vector3 pos = new Vector3(transform.position.x+rightLimit,transform.position.y,transform.position.z);
        targetPos = CheckPos(pos);

        targetPos = new Vector3(CheckPosX(pos),transform.position.y,transform.position.z);
        move.SetInformationForAutoMoveByLerp(startPos, targetPos, timeArriveForAutoRightLimit, null);
        move.SetPermissionAutoMoveByLerp(true);  
    }


    /// <summary>
    /// Clamps X so the view edges stay inside the limits. With rightLimit 10, halfWidth 4 and x 8,
    /// the right edge 12 is past 10, so x becomes 6. The left test runs last, so if the view is
    /// wider than the range the left bound wins.
    /// </summary>
    public Vector3 CheckPos(Vector3 _pos)
    {
        if ((_pos.x+halfWidth)> rightLimit)
        {
            
            _pos.x = rightLimit-halfWidth;
        }
        if ((_pos.x-halfWidth)<leftLimit)
        {
            
            _pos.x = leftLimit+halfWidth;
        }
        return _pos;
    }
    /// <summary>
    /// Same clamp as CheckPos, returning only X.
    /// </summary>
    public float CheckPosX(Vector3 _pos)
    {
        if ((_pos.x+halfWidth)> rightLimit)
        {
            
            _pos.x = rightLimit-halfWidth;
        }
        if ((_pos.x-halfWidth)<leftLimit)
        {
            
            _pos.x = leftLimit+halfWidth;
        }
        return _pos.x;
    }
    /// <summary>
    /// Unity's Vector3 == compares approximately, so this becomes true once the camera sits on the
    /// follow target plus offset within a tiny tolerance.
    /// </summary>
    public bool ReturnPermissionForMovePlayer()
    {
        if (transform.position==trFollow.position+offset)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// True for aspects at or below specialAspect.
    /// </summary>
    public bool IsSpecialAspect()
    {
        if (myCamera.aspect<=specialAspect)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Raycasts through the current EventSystem's raycasters at the mouse position; any hit counts
    /// as being over UI.
    /// </summary>
    public bool PointerOnUi()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
 
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
 
        return results.Count > 0;
    }



    /// <summary>
    /// Always starts from mainSize and mainPos, not from the current camera state. Z is forced to
    /// the resting Z so the camera keeps its depth.
    /// </summary>
    public void Zoom_SelectUnit_RobotObvirex(Vector3 _averagePosUnits)
    {
        startSizeCamera_ActiveObvirexRobot = mainSize;
        targetSizeCamera_ActiveObvirexRobot = sizeActiveRobotObvirex;
        tTimeChangeSize_ObvirexRobot = 0;
        fTimeChangeSize_ObvirexRobot = 0;
        newPos_ObvirexRobot = _averagePosUnits+ OffsetPosCamera_ObvirexRobot;
        newPos_ObvirexRobot.z = mainPos.z;
        startPos_ObvirexRobot = mainPos;
        targetPos_ObvirexRobot = newPos_ObvirexRobot;
        changeSize_ActiveObvirexRobot = true;
    }

    /// <summary>
    /// Uses unscaled time, so the tween also runs when timeScale is 0. With a 0.5 s duration and
    /// 0.2 s frames, f goes 0.4, 0.8 and 1.2. Lerp clamps the last value to the target, and the
    /// next call sees f &gt;= 1 and stops.
    /// </summary>
    public void ChangeSizeCamera_ActiveObvirexRobot()
    {
        if (fTimeChangeSize_ObvirexRobot>= 1)
        {
            changeSize_ActiveObvirexRobot = false;
            tTimeChangeSize_ObvirexRobot = 0;
            fTimeChangeSize_ObvirexRobot = 0;

            return;
        }
        tTimeChangeSize_ObvirexRobot+= Time.unscaledDeltaTime;
            fTimeChangeSize_ObvirexRobot= tTimeChangeSize_ObvirexRobot/timeChangeSizeCamera_RobotObvirex;
            transform.position = Vector3.Lerp(startPos_ObvirexRobot, targetPos_ObvirexRobot , fTimeChangeSize_ObvirexRobot);
            myCamera.orthographicSize = Mathf.Lerp(startSizeCamera_ActiveObvirexRobot, targetSizeCamera_ActiveObvirexRobot, fTimeChangeSize_ObvirexRobot);
    }
    
    /// <summary>
    /// Plays the zoom backward from the zoomed size and position set by the last
    /// Zoom_SelectUnit_RobotObvirex back to mainSize and mainPos.
    /// </summary>
    public void UnZoom_SelectedUnit_RobotObvirex()
    {
        startSizeCamera_ActiveObvirexRobot = sizeActiveRobotObvirex;
        targetSizeCamera_ActiveObvirexRobot = mainSize;
        tTimeChangeSize_ObvirexRobot = 0;
        fTimeChangeSize_ObvirexRobot = 0;

        startPos_ObvirexRobot = newPos_ObvirexRobot;
        targetPos_ObvirexRobot = mainPos;
        changeSize_ActiveObvirexRobot = true;
    }





}

/*
 * Animates the seller character. Go walks it from its current spot to targetPos and throws a
 * bottle, each throw adds timeThrow to a countdown, and when the countdown runs out Update sends
 * it back to firstPos. Calls to Go while it is already out play the second throw animation and
 * extend the stay instead of walking again. Bottles and their arrival callbacks are passed to the
 * water bottle manager.
 */
using UnityEngine;

public class Seller_Person : MonoBehaviour
{
    [SerializeField] private Seller_WaterBottleManager waterBottleManager;
    [SerializeField] private Seller_SpineController spineController;
    [SerializeField] private LayerSetting layerSetting;
    [SerializeField] private Animator an;
    [SerializeField] private Move move;
    [SerializeField] private Vector3 firstPos;
    [SerializeField] private Vector3 targetPos;
    [SerializeField] private float timeMove;
    [SerializeField] private float timeThrow;
    [SerializeField] private LantaLin.SpecialData.Sound.Sfx clip_Throw;    
    /// <summary>
    /// Remaining stay time. It is not reset on Back, so any negative remainder carries into the
    /// next Go.
    /// </summary>
    private float timeCash;
    private bool active;
    private bool moving;
    private bool partab1ToPartab2;


    /// <summary>
    /// Example with timeThrow 2: Go at 0 s sets the countdown to 2, a second Go at 1.5 s raises the
    /// remaining 0.5 to 2.5, and Back runs at 4 s.
    /// </summary>
    private void Update()
    {
        if (active) 
        {
            timeCash -= Time.deltaTime;
            if (timeCash <= 0f)
            {                
                Back();
            }
        }   
    }
    /// <summary>
    /// Adds the spine handlers on every call, so it must be paired with LoadingBeforeEndGame.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        spineController.a_EndThrow1 += EndThrow1;
        spineController.a_EndThrow2 += EndThrow2;
        spineController.a_dropping += Dropping;
        layerSetting.SetFirstOrderLayer();
        waterBottleManager.LoadingBeforeStartGame();        
    }
    public void LoadingBeforeEndGame()
    {
        spineController.a_EndThrow1 -= EndThrow1;
        spineController.a_EndThrow2 -= EndThrow2;
        spineController.a_dropping -= Dropping;
        waterBottleManager.LoadingBeforeEndGame();
    }
    /// <summary>
    /// _firstPos is the bottle's start position, not this character's firstPos field.
    /// </summary>
    public void Go(System.Action _a_EndTarget,Vector3 _firstPos)
    {
        AnMove(false);        
        if (!active)
        {
            // این برای اینه که سمت پرسوناژ را برگرداند.
            if (Mathf.Sign((targetPos - transform.position).normalized.x) != Mathf.Sign(transform.localScale.x))
            {
                move.ChangeDirection();
            }
            
            ActiveAn_IdleToThrow1();
            // The walk starts from the current position, so a Go during the walk back turns the
            // character around from wherever it is.
            move.SetInformationForAutoMoveByLerp(transform.position, targetPos, timeMove,ArriveTarget);
            move.SetPermissionAutoMoveByLerp(true);
        }
        else
        {
            ActiveAn_Throw1ToThrow2();
        }    
        
        waterBottleManager.GetWaterBottle(_firstPos, _a_EndTarget);
        active = true;
    }
    public void Back()
    {
        active = false;
        // این برای اینه که سمت پرسوناژ را برگرداند.
        if (Mathf.Sign((firstPos - transform.position).normalized.x) != Mathf.Sign(transform.localScale.x))
        {
            move.ChangeDirection();
        }
        move.SetInformationForAutoMoveByLerp(transform.position, firstPos, timeMove,ArriveFirstPos);
        move.SetPermissionAutoMoveByLerp(true);
        AnMove(true);
    }
    public void ArriveTarget()
    {
    }
    public void ArriveFirstPos()
    {
        AnMove(false);       
    }


    public void ActiveAn_IdleToThrow1()
    {
        an.SetTrigger("Partab_01");
        PlaySfxThrow();
        timeCash += timeThrow;
        active = true;        
    }
    public void ActiveAn_Throw1ToThrow2()
    {
        partab1ToPartab2 = true;
        an.SetTrigger("Partab_02");
        PlaySfxThrow();
        timeCash += timeThrow;
        active = true;
        
    }
    /// <summary>
    /// Writes to the animator only when the value changes.
    /// </summary>
    public void AnMove(bool _bool)
    {
        if (moving != _bool)
        {
            moving = _bool;
            an.SetBool("Move", moving);
        }
    }    
    
    public void PlaySfxThrow()
    {
        // The sound controller takes the Sfx value as an int.
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)clip_Throw);
    }
    /// <summary>
    /// PowerUpManager blocks a new seller use while this count is one or more.
    /// </summary>
    public int ReturnCountListActiveBottle()
    {
        return waterBottleManager.ReturnCountListShouldActive();
    }
    public void EndThrow1()
    {
    }
    public void EndThrow2()
    {
    }
    /// <summary>
    /// Called from the spine dropping event, and lets the bottle manager update its pending list.
    /// </summary>
    public void Dropping()
    {
        waterBottleManager.CheckActiveListShouldActive();
    }
    public void CounterTime()
    {
        timeCash -= Time.deltaTime;
    }
}

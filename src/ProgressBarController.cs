/*
 * Runs a draining bar: over timeEnd seconds, progress f climbs from 0 to 1 while the bar's scale
 * and fill move from firstScale toward targetScale. Optionally, its colour also shifts from the
 * first colour to the second, then to the third. Information must be called first to set the
 * duration, the angry threshold and the callbacks. Update then ticks the bar only while it is
 * active and the game is Playing. Crossing the threshold fires a one-time callback, and reaching 1
 * fires the end callback and stops the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarController : MonoBehaviour
{
    [SerializeField] private GameObject obj;
    [Header("happies")]
    [SerializeField] private Image imageFilling;

    [SerializeField] private Transform trPos,trScale;
    [SerializeField] private SpriteRenderer srColorSprite;
    [SerializeField] private Image srColorImage;
    [SerializeField] private Vector3 firstScale, targetScale;
  
    [SerializeField] private Color firstColor, secondColor, thirdColor;
    private float t;
    private float tForRed;
    private float f;
    /// <summary>
    /// pointAngry is a fraction of the whole run; the two colour times split timeEnd at that
    /// fraction.
    /// </summary>
    private float timeEnd,fForSecondColor,fForThirdColor,pointAngry,timeForSecondColor,timeForThirdColor;
    private bool startLowProgressBar;
    public bool runActionSpecialPoin,changeColor,active;


    public event System.Action _ActionEndTime,_ActionForAngryPoin; 
    private GameManager gameManager { get { return GameManager.Instance; } }

    public void LoadingBeforeStartGame()
    {
      
        SetActive(false);
        if(trScale != null)
        {
            firstScale = trScale.localScale;
            targetScale = trScale.localScale;
        }
        active = false;
    }
    

    // Update is called once per frame
    void Update()
    {
        if(active == true)
        {
            if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
                return;

           if(this.Timer() == true)
            {
                LowingProgressBar();
                if (changeColor == true)
                    ChangeColor();
            }

        }
       

    }
    /// <summary>
    /// Returns false on the call after f has reached 1, so the last visual step is drawn at full
    /// progress before the end callback fires. Past pointAngry, a separate clock, tForRed, drives
    /// the second-to-third colour blend.
    /// </summary>
    public bool Timer()
    {
        if (f >= 1)
        {
            if (_ActionEndTime != null)
                _ActionEndTime();

            active = false;
           
            return false;

        }
  
        t += Time.deltaTime;
        f = t / timeEnd;
        if (f > pointAngry)
        {
            if(runActionSpecialPoin == false && _ActionForAngryPoin != null)
            {
                _ActionForAngryPoin();
               
                runActionSpecialPoin = true;
            }
            tForRed += Time.deltaTime;
            fForThirdColor = tForRed / timeForThirdColor;

        }
        else
        {
            fForSecondColor = t / timeForSecondColor;
        }
      

        return true;
    }
    public void SetFirstScaleAndTargetScale(float _start, float _target)
    {
        // The target width is capped at 1, and the bar only starts running when the start width is
        // below 1.
        if(_target >= 1)
        {
            _target = 1;
        }
        firstScale = new Vector3(_start, firstScale.y, firstScale.z);
        targetScale = new Vector3(_target, targetScale.y, targetScale.z);
        if(_start < 1)
        {
            active = true;
        }
      
    }
    public void LowingProgressBar()
    {
        if (targetScale.x >= 1)
        {
            targetScale = new Vector3(1,targetScale.y ,targetScale.z);
            if(imageFilling != null)
            imageFilling.fillAmount = 1;

        }
        if(trScale != null)
        trScale.localScale = Vector3.Lerp(firstScale, targetScale, f);
       if(imageFilling != null)
            imageFilling.fillAmount = Mathf.Lerp(firstScale.x, targetScale.x, f);
    }

    public void ChangeColor()
    {

        // Before the threshold, the colour moves from first to second, with fForSecondColor
        // reaching 1 exactly at pointAngry; after it, the colour moves from second to third over
        // the remaining time.
        if(f <= pointAngry)
        {
            if (srColorSprite != null)
                srColorSprite.color = Color.Lerp(firstColor, secondColor, fForSecondColor);
            else if (srColorImage != null)
                srColorImage.color = Color.Lerp(firstColor, secondColor, fForSecondColor);
        }
        else
        {
            if (srColorSprite != null)
                srColorSprite.color = Color.Lerp(secondColor, thirdColor, fForThirdColor);
            else if (srColorImage != null)
                srColorImage.color = Color.Lerp(secondColor, thirdColor, fForThirdColor);
        }
       



    }

    public void SetActive(bool _bool)
    {
        
        obj.SetActive(_bool);
        if(_bool == false)
        {
            active = false;
            return;
        }
        active = true;
        
    }
    
    public void SetPos(Vector3 _pos)
    {
        trPos.position = _pos;
    }
    public void SetColor(Color _color)
    {
        firstColor = _color;
        if (srColorSprite != null)
        {
            srColorSprite.color = firstColor;
            return;

        }
        if (srColorImage != null)
        {
            srColorImage.color = firstColor;

        }


    }
    public void Information(float _timeEnd,float _pointAngry, bool _changeColor,System.Action _a_angryPoint,System.Action _action)
    {
        timeEnd = _timeEnd;
        _ActionEndTime = _action;
        _ActionForAngryPoin = _a_angryPoint;
        pointAngry = _pointAngry;
        // Example: a timeEnd of 20 and a pointAngry of 0.7 give 14 s for the first blend and 6 s
        // for the second.
        timeForSecondColor = _timeEnd * _pointAngry;
        timeForThirdColor = _timeEnd * (1 - _pointAngry);
        // Resets every clock and the one-time angry flag, so each call restarts the run from the
        // beginning.
        f = t = tForRed =fForThirdColor=fForSecondColor= 0;
        changeColor = _changeColor;
        runActionSpecialPoin = false;
        

    }

    public void FullPatience()
    {
        f = t = tForRed = fForThirdColor = fForSecondColor = 0;
        runActionSpecialPoin = false;

    }

    /// <summary>
    /// Skips the bar forward by the given seconds; f catches up on the next Timer tick.
    /// </summary>
    public void DoLow(float _amount)
    {
        t += _amount;
    }
    /// <summary>
    /// Winds the clock back, clamped at zero, and runs the callback only if the result lands before
    /// the angry threshold. Example: a timeEnd of 10, t of 8 and amount of 5 give an f of 0.3.
    /// </summary>
    public void DoAdd(float _amount,System.Action _a_AddPatience)
    {
        t -= _amount;
        if (t < 0)
            t = 0;
        f = t / timeEnd;
        if(f < pointAngry)
        {
            if(_a_AddPatience != null)
            _a_AddPatience();
        }
    }
    /// <summary>
    /// Snaps the visuals to firstScale and restarts ticking; unlike FullPatience, it leaves the
    /// colour clocks and the angry flag unchanged.
    /// </summary>
    public void Full()
    {
     
        t = 0;
        f = t / timeEnd;
        if(trScale != null)
        trScale.localScale = Vector3.Lerp(firstScale, targetScale, f);
        if(imageFilling != null)
        imageFilling.fillAmount = Mathf.Lerp(firstScale.x,targetScale.x, f);
        print("f==" + f);
        if (active == false)
        {
            active = true;
        }
    }
    public void SetStopProgressBar(bool _stop)
    {
        if (_stop == true)
        {
            active = false;
        }
        else
        {
            active = true;
        }
    }
    public float ReturnT()
    {
        return t;
    }
    public float ReturnF()
    {
        return f;
    }
}

/*
 * Animates a bar over a set time. Information sets the duration, the threshold and the callbacks
 * and resets the clock; SetActive or SetFirstScaleAndTargetScale start the bar. Each frame, Update
 * advances Timer, lerps the bar's x scale and fill from firstScale to targetScale, and shifts its
 * color when that is enabled. Past the threshold fraction it fires one callback and switches to a
 * second color blend; once the fraction reaches 1 it fires the end callback and stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Menu_ProgressBar : MonoBehaviour
{
    [SerializeField] GameObject obj;
    [Header("happies")]
    [SerializeField] Image fillImage = null;
    [SerializeField] Transform trPos = null;
    [SerializeField] Transform trScale = null;
    [SerializeField] SpriteRenderer srColorSprite = null;
    [SerializeField] Image srColorImage = null;
    [SerializeField] Vector3 firstScale = Vector3.zero;
    [SerializeField] Vector3 targetScale = Vector3.zero;
    [SerializeField] Color firstColor;
    [SerializeField] Color secondColor;
    [SerializeField] Color thirdColor;

    private float t = 0;
    private float tForRed = 0;
    private float f = 0;
    private float timeEnd = 0;
    private float fForSecondColor=0;
    private float fForThirdColor=0;
    private float pointAngry = 0f;
    private float timeForSecondColor=0f;
    private float timeForThirdColor=0f;

    private bool startLowProgressBar = false;
    public bool runActionSpecialPoin = false;
    public bool changeColor = false;

    public bool active = false;

    private GameManager gameManager { get { return (GameManager.Instance); } }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Referance
    //::::::::::::::::::::::::::::::::::::::::
    public event Action _ActionEndTime;
    public event Action _ActionForAngryPoin;

    /// <summary>
    /// Timer returns false only on the call after f reaches 1, so the frame where f first reaches 1
    /// is still drawn at full progress before the stop.
    /// </summary>
    private void Update()
    {
        if (active)
        {
            if (this.Timer())
            {
                LowingProgressBar();
                if (changeColor)
                {
                    ChangeColor();
                }
            }
        }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Inite
    //::::::::::::::::::::::::::::::::::::::::
    public void LoadingBeforeStartMenu()
    {
        // Both ends take the current scale, so lerping changes nothing until new ends are set.
        if(trScale!=null)
        {
            firstScale = trScale.localScale;
            targetScale = trScale.localScale;
        }
        if (fillImage != null)
        {
        }
    }
    public void LoadingBeforeEndMenu()
    {
        
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Timer_Start
    //::::::::::::::::::::::::::::::::::::::::
    public bool Timer()
    {
        if (f >= 1)
        {
            if(_ActionEndTime!=null)
            {
                _ActionEndTime();
            }
            active = false;
            return (false);
        }
        // With timeEnd 10 and pointAngry 0.7, the first blend runs over seconds 0 to 7 (t/7) and
        // the second over the last 3 (tForRed/3). A timeEnd of 0 makes f infinite once any time
        // has passed, so the next call ends the run.
        t = t + Time.deltaTime;
        f = t / timeEnd;
        if (f > pointAngry)
        {
            // Runs the callback once per Information call; the flag is set only when a handler
            // exists.
            if (runActionSpecialPoin == false)
            {
                if (_ActionForAngryPoin != null)
                {
                    _ActionForAngryPoin();
                    runActionSpecialPoin = true;
                }
            }
            tForRed = tForRed + Time.deltaTime;          
            fForThirdColor =  tForRed/ timeForThirdColor;
        }
        else
        {
            fForSecondColor = t / timeForSecondColor;
        }

        return true;
    }
    /// <summary>
    /// Only the x values change and the target is capped at 1; the bar starts only if the start is
    /// below 1. The clock is not reset here, so it resumes from its current fraction.
    /// </summary>
    public void SetFirstScaleAndTargetScale(float _start, float _target)
    {
        if (_target >= 1)
        {
            _target = 1;
        }
        firstScale = new Vector3(_start, firstScale.y, firstScale.z);
        targetScale = new Vector3(_target,targetScale.y, targetScale.z);
        if (_start < 1)
        {
            active = true;
        }
    }
    /// <summary>
    /// Assigning the events replaces handlers added earlier instead of adding to them.
    /// </summary>
    public void Information(float _timeEnd,float _pointAngry,bool _changeColor,System.Action _a_angryPoint,System.Action _action)
    {
        timeEnd = _timeEnd;
        _ActionEndTime = _action;
        _ActionForAngryPoin = _a_angryPoint;
        pointAngry = _pointAngry;
        timeForSecondColor = _timeEnd *_pointAngry;
        timeForThirdColor = _timeEnd * (1 - _pointAngry);
        f = t = tForRed = fForThirdColor = fForSecondColor=0;
        changeColor = _changeColor;
        runActionSpecialPoin = false;
    }
    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
        if (_bool == false)
        {
            active = false;
        }
        else
        {
            active = true;
        }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== Timer
    //::::::::::::::::::::::::::::::::::::::::

    public void SetScaleProgressBar(float _value)
    {
        // Caps at 1 and sets scale and fill directly, outside the timer.
        if (_value > 1)
        {
            _value = 1;
        }
        if (trScale != null)
        {
            trScale.localScale = new Vector3(_value, trScale.localScale.y, trScale.localScale.z);
        }
        if (fillImage != null)
        {
            fillImage.fillAmount = _value;
        }
    }
    public void LowingProgressBar()
    {
        if (targetScale.x >= 1)
        {
            targetScale = new Vector3(1, targetScale.y, targetScale.z);
        }
        if (trScale != null)
        {
            trScale.localScale = Vector3.Lerp(firstScale, targetScale, f);
        }
        if (fillImage != null)
        {

            fillImage.fillAmount = Mathf.Lerp(firstScale.x, targetScale.x, f);
        }
    }
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== changeColor
    //::::::::::::::::::::::::::::::::::::::::
    public void ChangeColor()
    {
        // Chooses the phase from f; Color.Lerp clamps its fraction, so each blend holds its end
        // color once complete. A SpriteRenderer is used when set, otherwise the Image.
        if (f <= pointAngry)
        {
            if (srColorSprite != null)
            {
                srColorSprite.color = Color.Lerp(firstColor, secondColor, fForSecondColor);
            }
            else if (srColorImage != null)
            {
                srColorImage.color = Color.Lerp(firstColor, secondColor, fForSecondColor);
            }
        }
        else
        {
            if (srColorSprite != null)
            {
                srColorSprite.color = Color.Lerp(secondColor, thirdColor, fForThirdColor);
            }
            else if (srColorImage != null)
            {
                srColorImage.color = Color.Lerp(secondColor, thirdColor, fForThirdColor);
            }
        }
    }
}

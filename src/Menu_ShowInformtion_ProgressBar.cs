/*
 * Drives a vertical progress bar by scaling its transform on the y axis. SetInformation maps a
 * section's level index to a fill of 0, 0.5 or 1 and applies it at once. Update can also animate
 * the scale from the previous target to the new one over timeFill seconds while change is set.
 */
using UnityEngine;

public class Menu_ShowInformtion_ProgressBar : MonoBehaviour
{
    [SerializeField]
    Transform trProgressBar;


    [SerializeField]
    float timeFill;

    /// <summary>
    /// change turns the animation in Update on; t is the elapsed time, f the 0 to 1 progress and y
    /// the current scale.
    /// </summary>
    bool change;
    float t;
    float f;
    float y;
    private float _startValue;
    private float _targetValue;

    /// <summary>
    /// The scale the last animation ended on, used as the start of the next one.
    /// </summary>
    float _beforeTargetValue;
    private void Update()
    {
        if (change)
        {
            t += Time.deltaTime;
            f = t / timeFill;
            y = Mathf.Lerp(_beforeTargetValue, _targetValue, f);
            trProgressBar.localScale = new Vector3(1, y, 1);
            // Once the animation completes, the timers are reset and the target becomes the new
            // starting point.
            if (f >= 1)
            {
                f = t = 0;
                _beforeTargetValue = _targetValue;
                change = false;
            }
        }
    }

    public void LoadingBeforeStartMenu()
    {
        trProgressBar.localScale = new Vector3(1, 0, 1);
    }
    public void LoadingBeforeEndMenu()
    {

    }



    /// <summary>
    /// A value of 0 or below gives 0, a value in (0, 1] gives 0.5, and a value in (1, 2] gives 1.
    /// Above 2, no branch matches, so the targets from the previous call are kept.
    /// </summary>
    public void SetInformation(MetaLevels.SectionLevels _sectionLevel)
    {
        if (_sectionLevel.IndexLevel <= 0)
        {
            _startValue = _targetValue = 0;
        }
        if(_sectionLevel.IndexLevel>0 && _sectionLevel.IndexLevel <= 1 )
        {
            _startValue = 0;
            _targetValue = 0.5f;
        }
        if (_sectionLevel.IndexLevel > 1 && _sectionLevel.IndexLevel <= 2)
        {
            _startValue = 0.5f;
            _targetValue = 1f;
        }
        trProgressBar.localScale = new Vector3(1, _targetValue, 1);

    }

}

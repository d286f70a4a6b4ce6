/*
 * One numbered star in the level view: it toggles its GameObject, remembers that state, shows a
 * one-based level number and passes level data to an optional reward component.
 */
using UnityEngine;
using UnityEngine.UI;

public class stars_star : MonoBehaviour
{
    [SerializeField]
    Star_Reward star_Reward;
    [SerializeField]
    Text text;
    /// <summary>
    /// Mirrors the last value passed to SetActive, which the stars view reads back to decide which
    /// unlit stars to show.
    /// </summary>
    bool isActive;

    public void LoadingBeforeStartMenu ()
    {
        if(star_Reward != null)
        {
            star_Reward.LoadingBeforeStartMenu();
        }
    }
    public void LoadingBeforeEndMenu()
    {
        if (star_Reward != null)
        {
            star_Reward.LoadingBeforeEndMenu();
        }
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }
    /// <summary>
    /// The reward is optional, but text must be assigned in the inspector because SetText uses it
    /// without a null check.
    /// </summary>
    public void SetInformation(MetaLevels.SectionLevels.Level _level,int _indexLevel)
    {
        if (star_Reward != null)
        {
            star_Reward.SetInformation(_level);
        }
        SetText( _indexLevel );
    }
    /// <summary>
    /// Converts the zero-based position to a one-based label: index 0 shows "1".
    /// </summary>
    public void SetText(int _IndexLevel)
    {
        text.text = (_IndexLevel + 1).ToString();
    }

    public bool ReturnIsActive()
    {
        return isActive;
    }


}

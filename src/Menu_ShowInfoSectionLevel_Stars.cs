/*
 * Shows a section's level stars as paired lit and unlit objects at the same positions.
 * SetInformation lights the first IndexLevel lit stars and passes each star its level data and
 * position. It then shows the unlit star at each position whose lit star is hidden. The start and
 * end calls are passed on to every star in both arrays.
 */
using UnityEngine;

public class Menu_ShowInfoSectionLevel_Stars : MonoBehaviour
{
    [SerializeField]
    stars_star[] Onstars;

    [SerializeField]
    stars_star[] offStars;

    public void LoadingBeforeStartMenu()
    {
        for (int i = Onstars.Length - 1; i >= 0; i--)
        {
            Onstars[i].LoadingBeforeStartMenu();
        }
        for (int i = offStars.Length - 1; i >= 0; i--)
        {
            offStars[i].LoadingBeforeStartMenu();
        }
    }
    public void LoadingBeforeEndMenu()
    {
        for (int i = Onstars.Length - 1; i >= 0; i--)
        {
            Onstars[i].LoadingBeforeEndMenu();
        }
        for (int i = offStars.Length - 1; i >= 0; i--)
        {
            offStars[i].LoadingBeforeEndMenu();
        }
    }
    /// <summary>
    /// Requires _sectionLevel.levels to hold at least as many entries as each star array, offStars
    /// to be at least as long as Onstars, and IndexLevel to be no more than Onstars.Length.
    /// Otherwise the array lookups throw.
    /// </summary>
    public void SetInformation(MetaLevels.SectionLevels _sectionLevel)
    {
        DeactiveAllStars();
        // With IndexLevel 2 and three stars, positions 0 and 1 are lit here, and the loop below
        // shows the unlit star at position 2.
        for (int i = 0; i < _sectionLevel.IndexLevel; i++)
        {
           Onstars[i].SetActive(true);
        }

        //set information
        for(int i = 0; i < Onstars.Length; i++)
        {
            Onstars[i].SetInformation(_sectionLevel.levels[i], i);
        }
        for (int i = 0; i < offStars.Length; i++)
        {
            offStars[i].SetInformation(_sectionLevel.levels[i], i);
        }

        // Must run after the activation loop above, because it reads the isActive flag that
        // SetActive records, not the GameObject's state.
        for (int i = Onstars.Length-1;i>=0;i--)
        {
            if (!Onstars[i].ReturnIsActive())
            {
                offStars[i].SetActive(true);
            }
            else
            {
                offStars[i].SetActive(false);
            }
        }

    }

    public void DeactiveAllStars()
    {
        for (int i = Onstars.Length - 1; i >= 0; i--)
        {
            Onstars[i].SetActive(false);
        }
    }
}

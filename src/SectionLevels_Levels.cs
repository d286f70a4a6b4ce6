/*
 * Groups the stars view, progress bar and level chooser for one section. The start and end calls
 * subscribe to the chooser's add and low events and unsubscribe from them, and pass the same call
 * on to each child. LoadingBeforeSelectSectionLevel fills all three views from the chosen section.
 * Clicks in the chooser are passed upward as this class's own events.
 */
using System;
using UnityEngine;

public class SectionLevels_Levels : MonoBehaviour
{
    [SerializeField]
    Menu_ShowInformtion_ProgressBar progressBar;

    [SerializeField]
    Menu_ShowInfoSectionLevel_Stars showStars;

    [SerializeField]
    ChoiceIndexLevel choiceIndexLevel;

    public event Action a_OnClickAddIndexLevel;
    public event Action a_OnClickLowIndexLevel;

    /// <summary>
    /// The handlers are attached before the children load, so no chooser click is missed while
    /// setting up.
    /// </summary>
    public void LoadingBeforeStartMenu()
    {
        choiceIndexLevel.a_OnClickAdd += AddIndex;
        choiceIndexLevel.a_OnClickLow += LowIndex;

        showStars.LoadingBeforeStartMenu();
        progressBar.LoadingBeforeStartMenu();
        choiceIndexLevel.LoadingBeforeStartMenu();
    }
    /// <summary>
    /// Fills the stars, then the bar, then the chooser from the same section data.
    /// </summary>
    public void LoadingBeforeSelectSectionLevel(MetaLevels.SectionLevels _sectionLevel)
    {
        SetInfoFromSectionLevel(_sectionLevel);
        progressBar.SetInformation(_sectionLevel);

        choiceIndexLevel.SetInformation(_sectionLevel);
    }
    /// <summary>
    /// Detaches exactly the handlers attached at start, so repeated start and end cycles do not
    /// stack subscriptions.
    /// </summary>
    public void LoadingBeforeEndMenu()
    {
        choiceIndexLevel.a_OnClickAdd -= AddIndex;
        choiceIndexLevel.a_OnClickLow -= LowIndex;


        showStars.LoadingBeforeEndMenu();
        progressBar.LoadingBeforeEndMenu();
        choiceIndexLevel.LoadingBeforeEndMenu();
    }

    public void SetInfoFromSectionLevel(MetaLevels.SectionLevels _sectionLevel)
    {
        SetInfoStars(_sectionLevel);
    }
    public void SetInfoStars(MetaLevels.SectionLevels _sectionLevel)
    {
        showStars.SetInformation(_sectionLevel);
    }
    /// <summary>
    /// Only passes the click on; the index itself is kept by the chooser.
    /// </summary>
    public void AddIndex()
    {
        if (a_OnClickAddIndexLevel != null)
        {
            a_OnClickAddIndexLevel();
        }
    }
    public void LowIndex()
    {
        if (a_OnClickLowIndexLevel != null)
        {
            a_OnClickLowIndexLevel();
        }
    }

}

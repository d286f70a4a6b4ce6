/*
 * Shows how many stages of a section have been claimed as a row of stars, using two arrays of star
 * objects: one for the off stars and one for the on stars. Each call hides a whole array first and
 * then shows only the stars that apply.
 */
using UnityEngine;
using static AchivmentsData;

public class ShowerAchivment_Stars : MonoBehaviour
{
    #region Fields

    public GameObject[] objOffStars;
    public GameObject[] objOnStars;

    private SectionAchivments sectionAchivment;

    #endregion Fields

    public void LoadingBeforeStartGame()
    {

    }
    public void LoadingBeforeEndGame()
    {

    }

    public void SetInfo(SectionAchivments _sectionAchivment)
    {
        sectionAchivment = _sectionAchivment;
        if (_sectionAchivment.completed == true)
        {
            FullAchivment();
        }
        else
        {
            // With index 2 and five stars, off stars 2 to 4 and on stars 0 and 1 are shown.
            SetActiveOffStars(sectionAchivment.indexInfoAchivment);
            SetActiveOnStars(sectionAchivment.indexInfoAchivment);
        }
    }
    public void FullAchivment()
    {
        DeActiveAllOffStars();
        // A completed section shows one on star per stage, so the stage count must not exceed the
        // length of objOnStars.
        SetActiveOnStars(sectionAchivment.infoAchivment.Count);
    }
    public void SetActiveOffStars(int _index)
    {
        DeActiveAllOffStars();
        // A negative index is raised to 0, which shows every off star.
        if (_index < 0)
        {
            _index = 0;
        }
        for (int i = objOffStars.Length - 1; i >= _index; i--)
        {
            objOffStars[i].SetActive(true);
        }
    }
    public void DeActiveAllOffStars()
    {
        for (int i = objOffStars.Length - 1; i >= 0; i--)
        {
            objOffStars[i].SetActive(false);
        }
    }

    public void SetActiveOnStars(int _index)
    {
        DeActiveAllOnStars();
        // Counts up from 0, so an index of 0 leaves every on star hidden.
        for (int i = 0; i < _index; i++)
        {
            objOnStars[i].SetActive(true);
        }
    }
    public void DeActiveAllOnStars()
    {
        for (int i = objOnStars.Length - 1; i >= 0; i--)
        {
            objOnStars[i].SetActive(false);
        }
    }
}

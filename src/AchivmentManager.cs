/*
 * Tracks achievement progress and hands out rewards for a list of sections, each a chain of stages
 * read from an AchivmentsData asset. Game code calls AddAchivment with an achievement type and an
 * amount. Only the current stage of each unfinished section whose type matches gains progress, and
 * that progress is clamped to the stage's target. When the player claims a reward in the UI,
 * OnClickGetButtonInShower pays it through CurrencyManager and moves the section to its next stage
 * or marks it completed. Progress, stage indexes and completion flags are kept in PlayerPrefs
 * through the data classes, so they survive restarts.
 */
using UnityEngine;
using static AchivmentsData;

public class AchivmentManager : MonoBehaviour
{
    private static AchivmentManager _refrence;
    [SerializeField]
    private ShowAchivments showAchivments;
    [SerializeField]
    private AchivmentsData achivmentsData;

    public static AchivmentManager Instance
    {
        get
        {
            // Searches the scene only when Awake has not yet stored an instance; the search still
            // yields null if no manager exists.
            if (_refrence == null)
            {
                _refrence = GameObject.FindObjectOfType<AchivmentManager>();
            }
            return _refrence;
        }
    }
    private void Awake()
    {
        // A manager that wakes later replaces any instance stored before it.
        _refrence = this;
    }
    public void AddAchivment(TypeAchivment _typeAchivment, int _count)
    {
        // Every unfinished section is checked, not just the first match, so one event can advance
        // several sections whose current stage has this type.
        for (int i = achivmentsData.sectionAchivments.Count - 1; i >= 0; i--)
        {
            if (achivmentsData.sectionAchivments[i].completed == false)
            {
                if (achivmentsData.sectionAchivments[i].infoAchivment[achivmentsData.sectionAchivments[i].indexInfoAchivment].typeAchivment == _typeAchivment)
                {
                    // Progress is stored per type, so this addition also changes what any other
                    // stage with the same type reads.
                    achivmentsData.sectionAchivments[i].infoAchivment[achivmentsData.sectionAchivments[i].indexInfoAchivment].nowValue += _count;
                    // Overshoot is clamped: with a target of 10, a stored 8 and a count of 5, the
                    // value becomes 13 and is written back as 10.
                    if (achivmentsData.sectionAchivments[i].infoAchivment[achivmentsData.sectionAchivments[i].indexInfoAchivment].nowValue >= achivmentsData.sectionAchivments[i].infoAchivment[achivmentsData.sectionAchivments[i].indexInfoAchivment].targetValue)
                    {
                        achivmentsData.sectionAchivments[i].infoAchivment[achivmentsData.sectionAchivments[i].indexInfoAchivment].nowValue = achivmentsData.sectionAchivments[i].infoAchivment[achivmentsData.sectionAchivments[i].indexInfoAchivment].targetValue;
                        ArriveTargetValue(achivmentsData.sectionAchivments[i]);
                    }
                }
            }        
        }
    }
     public void ArriveTargetValue(SectionAchivments _sectionAchivments)
    {
    }
    public void OnClickGetButtonInShower(SectionAchivments _sectionData, Transform _trGetButton,Transform _trShowParent)
    {
        CurrencyManager.Instance.AddCurrency(_sectionData.infoAchivment[_sectionData.indexInfoAchivment].reward, true, true, _trGetButton, _trShowParent, true);

        // The stage advances only after the reward is paid, so the reward belongs to the stage
        // just finished.
        _sectionData.indexInfoAchivment++;

        // With 3 stages, claiming at index 2 gives 3, which is pulled back to 2 so later index
        // reads stay in range, and the section is flagged completed.
        if (_sectionData.indexInfoAchivment >= _sectionData.infoAchivment.Count)
        {
            _sectionData.indexInfoAchivment = _sectionData.infoAchivment.Count - 1;
            _sectionData.completed = true;
        }
    }
    public AchivmentsData ReturnAchivmentData()
    {
        return achivmentsData;
    }
}

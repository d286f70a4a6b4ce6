/*
 * Shows a section's medal: an off graphic while the section is on its first stage, otherwise an on
 * graphic tinted with one of the asset's medal colors.
 */
using UnityEngine;
using UnityEngine.UI;
using static AchivmentsData;

public class ShowerAchivment_Medal : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private Image imageColor;
    [SerializeField]
    private GameObject objOn;
    [SerializeField]
    private GameObject objOff;

    private AchivmentsData achivmentData;
    private SectionAchivments sectionAchivment;

    private Color _colorMedal;

    #endregion Fields

    public void LoadingBeforeStartGame()
    {

    }
    public void LoadingBeforeEndGame()
    {

    }

    public void SetInfo(AchivmentsData _achivmentData, SectionAchivments _sectionAchivment)
    {
        achivmentData = _achivmentData;
        sectionAchivment = _sectionAchivment;

        // Stage 0 means no stage has been claimed yet, so no medal color applies.
        if (_sectionAchivment.indexInfoAchivment == 0)
        {
            SetActiveObjOn(false);
            SetActiveObjOff(true);
        }
        else
        {
            SetActiveObjOn(true);
            SetActiveObjOff(false);
            SetColor();
        }
    }
    public void SetColor()
    {
        if (sectionAchivment.completed == true)
        {
            // A completed section uses the last color in the array.
            _colorMedal = achivmentData.colorsMedal[achivmentData.colorsMedal.Length - 1];
        }
        else
        {
            // Otherwise the color matches the last claimed stage: index 1 uses colorsMedal[0] and
            // index 2 uses colorsMedal[1], so the array needs at least one color per claimable
            // stage.
            _colorMedal = achivmentData.colorsMedal[sectionAchivment.indexInfoAchivment - 1];
        }
        imageColor.color = _colorMedal;
    }
    public void SetActiveObjOn(bool _bool)
    {
        objOn.SetActive(_bool);
    }
    public void SetActiveObjOff(bool _bool)
    {
        objOff.SetActive(_bool);
    }
}

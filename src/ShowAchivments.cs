/*
 * Links the achievement UI to AchivmentManager. It passes on clicks from an icon and from the info
 * panel, refreshes the panel from the shared AchivmentsData, and tells the icon whether any reward
 * is ready to claim. Both LoadingBeforeStartGame and CheckReadyActiveAchivment fetch the data from
 * the manager, and one of them must run before the panel can be filled.
 */
using TMPro;
using UnityEngine;
using static AchivmentsData;

public class ShowAchivments : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private ShowerAchivMeent_Info info;
    [SerializeField]
    private ShowerAchivment_Icon icon;
    [SerializeField]
    private Transform trParentReward;
    private AchivmentsData achivmentsData;

    #endregion Fields

    #region Properties

    private AchivmentManager achivmentManager
    {
        get
        {
            return AchivmentManager.Instance;
        }
    }

    #endregion Properties

    private void OnEnable()
    {
        // Subscribing on enable and then checking right away refreshes the icon state every time
        // this object is enabled again.
        icon.a_OnClick += OnClickIcon;
        info.a_OnClickGetButtonInItem += OnClickGetButtonInInfo;
        CheckReadyActiveAchivment();
    }
    private void OnDisable()
    {
        icon.a_OnClick -= OnClickIcon;
        info.a_OnClickGetButtonInItem -= OnClickGetButtonInInfo;
    }


    public void LoadingBeforeStartGame()
    {
        info.LoadingBeforeStartGame();
        icon.LoadingBeforeStartGame();

        achivmentsData = achivmentManager.ReturnAchivmentData();
    }
    public void LoadingBeforeEndGame()
    {
        info.LoadingBeforeEndGame();
        icon.LoadingBeforeEndGame();
    }

    public void ArriveToTargetValue(SectionAchivments _sectionAchivment)
    {
    }

    public void SetInfoAndActive()
    {
        info.SetInfo(achivmentsData);
        info.SetActive(true);
    }
    public void SetInfo()
    {
        info.SetInfo(achivmentsData);
    }
    public void OnClickGetButtonInInfo(SectionAchivments _sectionAchivment, Transform _trGetButton)
    {
        // The manager pays and advances the stage first, so the refresh below shows the next stage
        // and the ready check sees the new state.
        achivmentManager.OnClickGetButtonInShower(_sectionAchivment, _trGetButton, trParentReward);

        SetInfoAndActive();

        CheckReadyActiveAchivment();
    }
    public void OnClickIcon()
    {
        SetInfoAndActive();
    }

    //for active icon;
    public bool SetInfoForReadyActiveAchivment()
    {
        // The panel is filled first because readiness is read back from the panel's items.
        SetInfo();
        return info.IsReadyGetAchivment();
    }
    public void CheckReadyActiveAchivment()
    {
        // When no AchivmentManager exists in the scene, this returns early and the icon keeps its
        // current state.
        if (achivmentManager == null)
        {
            return;
        }
        achivmentsData = achivmentManager.ReturnAchivmentData();

        icon.IsReadyAchivment(SetInfoForReadyActiveAchivment());
    }
    public void WhenFinishContinuousTutorial()
    {
    }
}

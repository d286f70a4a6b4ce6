/*
 * Renders one achievement section as a row: explanation text, stars, medal, progress bar and
 * count, reward preview and a claim button, all taken from the section's current stage. SetInfo
 * stores the data and the section, then updates each part in turn. A click on the claim button
 * becomes the a_OnClickGetButton event, which carries the stored section and the button's
 * transform. Stage index, progress and completion are read from PlayerPrefs-backed properties on
 * every access, so each call shows the saved state at that moment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static AchivmentsData;

public class ShowerAchivment_ItemAchivment : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private ShowerAchivment_Stars stars;
    [SerializeField]
    private ShowerAchivment_Item_GetButton getButton;
    [SerializeField]
    private Text txt_explanation;

    [SerializeField]
    private Menu_ProgressBar progressBar;
    [SerializeField]
    private Text txt_progressBar;

    [Header("Reward")]
    [SerializeField]
    private GameObject objReward;
    [SerializeField]
    private Image imageReward;
    [SerializeField]
    private Text valueReward;

    [Header("Medal ")]
    [SerializeField]
    private ShowerAchivment_Medal medal;

    private AchivmentsData achivmentData;
    private SectionAchivments sectionAchivment;

    /// <summary>
    /// Last values used for the progress bar, overwritten on every SetInfoProgressBar call.
    /// </summary>
    int _nowValue;
    int _targetValue;
    float _ratio;

    #endregion Fields

    #region Events

    public event Action<SectionAchivments, Transform> a_OnClickGetButton;

    #endregion Events

    private void OnEnable()
    {
        getButton.a_OnClick += OnClickGetButton;
    }
    private void OnDisable()
    {
        getButton.a_OnClick -= OnClickGetButton;
    }

    public void LoadingBeforeStartGame()
    {
        stars.LoadingBeforeStartGame();
        getButton.LoadingBeforeStartGame();
        medal.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        stars.LoadingBeforeEndGame();
        getButton.LoadingBeforeEndGame();
        medal.LoadingBeforeEndGame();
    }
    public void SetInfo(AchivmentsData _achivmentData, SectionAchivments _sectionAchivment)
    {
        achivmentData = _achivmentData;
        sectionAchivment = _sectionAchivment;

        SetInfoStars(sectionAchivment);
        SetTextExplanation(sectionAchivment.infoAchivment[sectionAchivment.indexInfoAchivment].explanation,
            sectionAchivment.infoAchivment[sectionAchivment.indexInfoAchivment].targetValue);
        // A completed section has nothing left to claim, so its reward preview is hidden and no
        // reward is looked up.
        if (sectionAchivment.completed == true)
        {
            SetActiveObjReward(false);
        }
        else
        {
            SetActiveObjReward(true);
            SetInfoReward(sectionAchivment.infoAchivment[sectionAchivment.indexInfoAchivment].reward);
        }

        SetInfoProgressBar(sectionAchivment);
        medal.SetInfo(achivmentData, sectionAchivment);

        // The button is set last, once every display part shows the same stage.
        SetInfoGetButton(sectionAchivment);
    }
    public void SetInfoStars(SectionAchivments _dataSectionAchivment)
    {
        stars.SetInfo(_dataSectionAchivment);
    }

    public void SetTextExplanation(string _string,int _targetValue)
    {
        // The target is appended to the explanation before the text goes through PersianLang; with
        // explanation E and target 10, the input is E, a space and 10.
        txt_explanation.text = PersianLang.Instance.GetLines(_string + " " + _targetValue.ToString());
    }

    public void SetInfoReward(CurrencyManager.CurrencyNeeded _currencyNeed)
    {
        // Shows the reward count after a fixed label, and takes the icon from the sprite
        // CurrencyManager returns for this reward.
        valueReward.text = "ﺱﺎﻤﻟﺍ " + _currencyNeed.count.ToString();
        imageReward.sprite = CurrencyManager.Instance.GetCurrency(_currencyNeed, false, false).sprite;
    }
    public void SetActiveObjReward(bool _bool)
    {
        objReward.SetActive(_bool);
    }

    public void SetInfoProgressBar(SectionAchivments _sectionAchivMent)
    {
        _nowValue = _sectionAchivMent.infoAchivment[_sectionAchivMent.indexInfoAchivment].nowValue;
        _targetValue = _sectionAchivMent.infoAchivment[_sectionAchivMent.indexInfoAchivment].targetValue;

        // Float division: a progress of 3 out of 10 gives a bar ratio of 0.3 and the text 3 / 10.
        _ratio = _nowValue*1f / (_targetValue * 1f);
        progressBar.SetScaleProgressBar(_ratio);
        SetTextProgressBar(_sectionAchivMent.infoAchivment[_sectionAchivMent.indexInfoAchivment].nowValue,
            _sectionAchivMent.infoAchivment[_sectionAchivMent.indexInfoAchivment].targetValue);
    }
    public void SetTextProgressBar(int _nowValue,int _targetValue)
    {
        txt_progressBar.text = _nowValue.ToString() + " / " + _targetValue.ToString();
    }

    private void OnClickGetButton()
    {
        // Sends the stored section, so SetInfo must have run before a click is reported.
        if (a_OnClickGetButton != null)
        {
            a_OnClickGetButton(sectionAchivment,ReturnTrGetButton());
        }
    }

    public void SetInfoGetButton(SectionAchivments _sectionData)
    {
        // The button is shown only for an unfinished section whose current stage has reached its
        // target; AddAchivment clamps progress at the target, so reaching it usually means being
        // equal to it.
        if (_sectionData.completed == true)
        {
            SetActiveGetButton(false);
        }
        else
        {
            if (_sectionData.infoAchivment[_sectionData.indexInfoAchivment].nowValue >= _sectionData.infoAchivment[_sectionData.indexInfoAchivment].targetValue)
            {
                SetActiveGetButton(true);
            }
            else
            {
                SetActiveGetButton(false);
            }
        }
    }
    public void SetActiveGetButton(bool _bool)
    {
        getButton.SetActive(_bool);
    }
    public bool IsActiveGetButton()
    {
        return getButton.ReturnIsActive();
    }
    /// <summary>
    /// The transform of the button component, which callers use as the starting point of the reward
    /// display.
    /// </summary>
    public Transform ReturnTrGetButton()
    {
        return getButton.ReturnTr();
    }



}

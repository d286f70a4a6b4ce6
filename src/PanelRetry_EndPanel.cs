/*
 * Drives the lose panel. After a level loads, SetInformation fills in a failure message chosen by
 * goal type, the goal icon with its reached and required values, an optional condition icon, the
 * reward amount and a "section - level" label. Showing the panel plays the lose sound.
 * LoadingBeforeStartGame hides the panel and wires the upgrade button, whose clicks are raised
 * again through a_OnclickUpgradeButton. LoadingAfterLoadLevel must run before SetInfoLevel, which
 * reads the level data it stores.
 */
using UnityEngine;
using UnityEngine.UI;
using static LantaLin.SpecialData;
using static LantaLin.SpecialData.Sound;
using Dalsaza.Client.Sound;

public class PanelRetry_EndPanel : MonoBehaviour
{
    [SerializeField] private Clickable_Ui upgrade;
    public Text txt_CauseGameOver;
    /// <summary>
    /// These are keys passed to PersianLang.Instance.GetLines to fetch the failure text for each
    /// goal type.
    /// </summary>
    public string contextGoalIsCoin;
    public string contextGoalIsUnitPass;
    public string contextGoalIsFindTroubleUnits;
    public string contextGoalIsFindHappyUnits;

    [Header("NumberLevel")]
    [SerializeField] private Text txt_NumberLevel;

    [Header("InfoLevel")]
    [SerializeField] private Text txt_NowGoal;
    [SerializeField] private Text txt_MainGoal;
    [SerializeField] private Image img_Goal;
    [SerializeField] private Image img_Condition;

    [Header("Reward")]
    [SerializeField] private Text txt_valueReward;

    public Sfx sfx_Lose;

    private MetaLevels.SectionLevels.Level level;
    private Dataset_Level dataLevel;
    private InfoLevel infoLevel
    {
        get
        {
            return InfoLevel.Instance;
        }
    }
    public event System.Action a_OnclickUpgradeButton;
    /// <summary>
    /// This subscribes on every call and nothing in this class unsubscribes, so a second call would
    /// make one click raise a_OnclickUpgradeButton twice.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        SetActive(false);

        upgrade.a_onClick += OnClickUpgradeButton;
    }
    public void LoadingAfterLoadLevel(MetaLevels.SectionLevels.Level _level)
    {
        level = _level;
        dataLevel = _level.level;
    }
    public void LoadingBeforeEndGame()
    {

    }
    /// <summary>
    /// Only showing plays the lose sound and hiding is silent, which is why LoadingBeforeStartGame
    /// can call this with false.
    /// </summary>
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);

        if (_bool)
        {
            PlaySoundLose();
        }
    }
    public void SetInformation_Text(Dataset_Level.Goal _goalLevel)
    {
        // This stays null for any goal type outside the four handled below, and that null is
        // passed to the text field as it is.
        string _context = null;
        if (_goalLevel.goalType == Dataset_Level.GoalType.Coin)
        {
            _context = PersianLang.Instance.GetLines(contextGoalIsCoin);
        }
        else if (_goalLevel.goalType == Dataset_Level.GoalType.UnitPass)
        {
            _context = PersianLang.Instance.GetLines(contextGoalIsUnitPass);
        }
        else if (_goalLevel.goalType == Dataset_Level.GoalType.RecordTrubledUnits)
        {
            _context = PersianLang.Instance.GetLines(contextGoalIsFindTroubleUnits);
        }
        else if (_goalLevel.goalType == Dataset_Level.GoalType.ConsentUnit)
        {
            _context = PersianLang.Instance.GetLines(contextGoalIsFindHappyUnits);
        }

        SetTextCauseGameOver(_context);
    }
    public void SetTextCauseGameOver(string _text)
    {
        if (txt_CauseGameOver != null)
        {
            txt_CauseGameOver.text = _text;
        }
    }
    public void OnClickUpgradeButton()
    {
        if (a_OnclickUpgradeButton != null)
        {
            a_OnclickUpgradeButton();
        }
    }
    public void SetInfoLevel(int _nowValueGoal, int _mainValueGoal)
    {
        
        // The goal sprite comes from the level stored by LoadingAfterLoadLevel, indexed by the
        // goal type's enum value, while the numbers shown come from the arguments.
        img_Goal.sprite = infoLevel.goalData.sprites[(int)dataLevel.goal.goalType];
        txt_NowGoal.text = _nowValueGoal.ToString();
        txt_MainGoal.text = " / " + _mainValueGoal.ToString();

        // A level with no condition (value 0) clears the icon; any other condition shows
        // conditionData.sprites[value - 1], as the level page does.
        if (((int)dataLevel.m_conditionType - 1) < 0)
        {
            img_Condition.sprite = null;
            return;
        }
        img_Condition.sprite = infoLevel.conditionData.sprites[(int)dataLevel.m_conditionType - 1];
    }
    public void SetInfoReward(int _Value)
    {
        txt_valueReward.text = _Value.ToString();
    }
    public void SetInfoNumberLevel(int _indexLevel, MetaLevels _metaLevels)
    {
        // For example, _indexLevel 0 with sectionLevels[0].IndexLevel 2 gives "1 - 3". The same
        // argument both picks the section and supplies its number.
        int _indexSection = _indexLevel + 1;
        int _indexLevels = _metaLevels.sectionLevels[_indexLevel].IndexLevel + 1;

        txt_NumberLevel.text = _indexSection.ToString() + " - " + _indexLevels.ToString();
    }
    public void SetInformation(Dataset_Level.Goal _goalLevel, bool _succeeded, int _nowValueGoal, int _valueReward, int _indexLevel, MetaLevels _metaLevel)
    {
        SetInformation_Text(_goalLevel);
        SetInfoLevel(_nowValueGoal, _goalLevel.Value);
        SetInfoReward(_valueReward);
        SetInfoNumberLevel(_indexLevel, _metaLevel);
    }
    public void PlaySoundLose()
    {
        SoundController.Instance.Play((int)sfx_Lose);
    }
}

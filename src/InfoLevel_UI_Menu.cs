/*
 * Drives the level info panel. SetInformationLevel stores the chosen city, section, level and
 * section index, then fills the goal, win and condition sub-panels from the section's current
 * level and shows the panel. ChangeIndexLevel redraws those sub-panels after the step arrows in
 * sectionLevels_Levels move the index, and those arrow clicks are also relayed outward as events.
 * The start button either just raises a_onclickStartButton, or, when CheckEnergy is set, checks
 * the start cost, may show a rewarded video, and then goes through StartGamePlay.
 * LoadingBeforeStartMenu must run before the panel is used, and LoadingBeforeEndMenu runs on
 * teardown.
 */
using System;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InfoLevel_UI_Menu : MonoBehaviour
{
    [SerializeField]
    private Win_InfoLevel_Ui_Menu winInfo;

    [SerializeField]
    private Condition_InfoLevel_Ui_Menu conditionInfo;

    [SerializeField]
    private Goal_InfoLevel_Ui_Menu goalInfo;

    [SerializeField]
    private Clickable_Ui startButton;

    [SerializeField]
    private Clickable_Ui upgradeButton;

    [SerializeField]
    private Clickable_Ui exitButton;

    [SerializeField]
    private Clickable_Ui buttonBlackPage;

    [SerializeField]
    private MetaLevels.SectionLevels.Level level;

    [SerializeField]
    private MetaLevels.SectionLevels sectionlevel;

    [SerializeField]
    private DataCity dataCity;

    [SerializeField]
    private Text txtShowIndexLevel;

    [SerializeField]
    private int indexLevel;

    [SerializeField]
    private CurrencyManager.CurrencyNeeded currencyNeededForStartGame;

    [Header("LevelsInSectionLevels")]
    [SerializeField]
    private SectionLevels_Levels sectionLevels_Levels;

    [Header("Video")]
    [SerializeField]
    private CurrencyManager.CurrencyNeeded videoCurrency;

    [SerializeField]
    private GameObject objIconVideo;

    /// <summary>
    /// Raised when CheckEnergy is on and the start cost can't be covered; the panel hides itself
    /// right after raising it.
    /// </summary>
    public event Action a_DonotHaveEnergy;

    public event Action a_OnClickAddIndexLevel;

    public event Action a_OnClickLowIndexLevel;

    public event Action a_onclickStartButton;

    public event Action a_onclickUpgradeButton;

    /// <summary>
    /// When false, the start button skips the cost check, the video, the analytics event and the
    /// spending, and only raises a_onclickStartButton.
    /// </summary>
    public bool CheckEnergy = false;

    /// <summary>
    /// A video is offered only while this is zero. It becomes 1 when a video starts, each later
    /// start without a video counts it up, and once it exceeds 3 it goes back to zero.
    /// </summary>
    private int _indexCountPlayVidio = 0;

    /// <summary>
    /// Re-enables the start button that StartGamePlay locks, so each reopening of the panel accepts
    /// a start again.
    /// </summary>
    private void OnEnable()
    {
        startButton.SetDonotClick(false);
    }

    /// <summary>
    /// Subscribes the handlers, initializes the sub-panels, then hides the panel. Call it once per
    /// LoadingBeforeEndMenu, because a second call would subscribe every handler twice and run each
    /// click twice.
    /// </summary>
    public void LoadingBeforeStartMenu()
    {
        startButton.a_onClick += OnClickButtonStart;
        upgradeButton.a_onClick += OnClickButtonUpgrade;
        exitButton.a_onClick += OnClickExitButton;
        buttonBlackPage.a_onClick += OnClickExitButton;
        sectionLevels_Levels.a_OnClickAddIndexLevel += OnClickAddIndexLevel;
        sectionLevels_Levels.a_OnClickLowIndexLevel += OnClickLowIndexLevel;

        winInfo.LoadingBeforeStartGame(false);
        conditionInfo.LoadingBeforeStartGame(false);
        goalInfo.LoadingBeforeStartGame(false);
        sectionLevels_Levels.LoadingBeforeStartMenu();

        SetActive(false);
    }

    public void LoadingBeforeEndMenu()
    {
        startButton.a_onClick -= OnClickButtonStart;
        upgradeButton.a_onClick -= OnClickButtonUpgrade;
        exitButton.a_onClick -= OnClickExitButton;
        buttonBlackPage.a_onClick -= OnClickExitButton;
        sectionLevels_Levels.a_OnClickAddIndexLevel -= OnClickAddIndexLevel;
        sectionLevels_Levels.a_OnClickLowIndexLevel -= OnClickLowIndexLevel;
        winInfo.LoadingBeforeEndGame();
        conditionInfo.LoadingBeforeEndGame();
        goalInfo.LoadingBeforeEndGame();
        sectionLevels_Levels.LoadingBeforeEndMenu();
    }

    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
    }

    /// <summary>
    /// The level and section stored here feed the analytics event in StartGamePlay, and the index
    /// feeds the title. The sub-panels, however, are filled from _sectionLevel.levels[IndexLevel],
    /// not from _level.
    /// </summary>
    public void SetInformationLevel(MetaLevels.SectionLevels _sectionLevel, MetaLevels.SectionLevels.Level _level, DataCity _dataCity, int _indexLevel)
    {
        level = _level;
        sectionlevel = _sectionLevel;
        dataCity = _dataCity;
        indexLevel = _indexLevel;
        sectionLevels_Levels.LoadingBeforeSelectSectionLevel(_sectionLevel);
        SetInformationGoal(_sectionLevel.levels[_sectionLevel.IndexLevel].level);
        SetInformationWin(_sectionLevel.levels[_sectionLevel.IndexLevel].level);
        SetInformationCondition(_sectionLevel.levels[_sectionLevel.IndexLevel].level);
        SetTextShowIndexLevel(indexLevel, _sectionLevel.IndexLevel);
        SetActive(true);
    }

    /// <summary>
    /// Only the sub-panels and the title change here. The stored level, section, city and
    /// indexLevel fields stay as SetInformationLevel set them, and StartGamePlay reads those
    /// fields.
    /// </summary>
    public void ChangeIndexLevel(MetaLevels.SectionLevels _sectionLevel)
    {
        sectionLevels_Levels.LoadingBeforeSelectSectionLevel(_sectionLevel);
        SetInformationGoal(_sectionLevel.levels[_sectionLevel.IndexLevel].level);
        SetInformationWin(_sectionLevel.levels[_sectionLevel.IndexLevel].level);
        SetInformationCondition(_sectionLevel.levels[_sectionLevel.IndexLevel].level);
        SetTextShowIndexLevel(indexLevel, _sectionLevel.IndexLevel);
    }

    //----------------------------------------------------------------------------Information
    public void SetInformationGoal(Dataset_Level _dataLevel)
    {
        goalInfo.SetInformation(_dataLevel);
    }

    public void SetInformationWin(Dataset_Level _dataLevel)
    {
        winInfo.SetInformation(_dataLevel);
    }

    public void SetInformationCondition(Dataset_Level _dataLevel)
    {
        conditionInfo.SetInformation(_dataLevel);
    }

    public void OnClickButtonStart()
    {
        if (CheckEnergy)
        {

            if (CurrencyManager.Instance.CheckCount(currencyNeededForStartGame, true))
            {
                // The && chain short-circuits, so MustPlayVideo always runs first and updates the
                // video icon on every energy-checked click, even when no ad is loaded.
                if (MustPlayVideo()
                && VidioManager.Instance.IsLoadedAds()
                 && _indexCountPlayVidio == 0)
                {
                    // A video plays only when the tutorial check is set and the tutorial index is
                    // above 21; otherwise play starts at once.
                    if (Core.Instance.checkTutorial && Core.Instance.ReturnIndexTutorial() > 21)
                    {
                        _indexCountPlayVidio++;
                        // The callback starts play whether r is true or false, so a failed or
                        // skipped video still leads to StartGamePlay. The cost was checked before
                        // the video and is not checked again.
                        VidioManager.Instance.PlayVideo((r) =>
                        {
                            if (r)
                            {
                                if (_indexCountPlayVidio > 3)
                                {
                                    _indexCountPlayVidio = 0;
                                }
                                StartGamePlay();
                            }
                            else
                            {
                                StartGamePlay();
                            }
                        });

                    }
                    else
                    {
                        StartGamePlay();
                    }
                }
                else
                {
                    if (_indexCountPlayVidio > 0 && ++_indexCountPlayVidio > 3)
                    {
                        _indexCountPlayVidio = 0;
                    }
                    StartGamePlay();
                }
            }
            else
            {
                if (a_DonotHaveEnergy != null)
                {
                    a_DonotHaveEnergy();
                }

                SetActive(false);
            }

        }
        else
        {
            if (a_onclickStartButton != null)
            {
                a_onclickStartButton();
            }
        }
    }

    public void OnClickButtonUpgrade()
    {
        if (a_onclickUpgradeButton != null)
        {
            a_onclickUpgradeButton();
        }
    }

    public void OnClickExitButton()
    {
        SetActive(false);
    }

    /// <summary>
    /// Both indices arrive zero-based and are shown one-based: section index 2 and level index 0
    /// give "3-1".
    /// </summary>
    public void SetTextShowIndexLevel(int _indexSectionLevels, int _IndexLevel)
    {
        int levelIndex = _IndexLevel + 1;
        int sectionLevelIndex = _indexSectionLevels + 1;
        txtShowIndexLevel.text = sectionLevelIndex.ToString() + "-" + levelIndex.ToString();
    }

    public void OnClickAddIndexLevel()
    {
        if (a_OnClickAddIndexLevel != null)
        {
            a_OnClickAddIndexLevel();
        }
    }

    public void OnClickLowIndexLevel()
    {
        if (a_OnClickLowIndexLevel != null)
        {
            a_OnClickLowIndexLevel();
        }
    }

    public void SetCheckEnergy(bool _bool)
    {
        CheckEnergy = _bool;
    }





    /// <summary>
    /// Locks the start button before anything else, and it stays locked until OnEnable runs again.
    /// Then it logs a GameAnalytics Start progression with the city, section and level names,
    /// spends the start cost, and raises a_onclickStartButton.
    /// </summary>
    public void StartGamePlay()
    {
        startButton.SetDonotClick(true);
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, dataCity.name, sectionlevel.nameSection, level.name);
        CurrencyManager.Instance.UseCurrency(currencyNeededForStartGame);
        if (a_onclickStartButton != null)
        {
            a_onclickStartButton();
        }
    }

    /// <summary>
    /// Returns false and hides the video icon when the player can cover videoCurrency. Otherwise it
    /// returns true and shows the icon, which makes a video due before play.
    /// </summary>
    public bool MustPlayVideo()
    {

        if (CurrencyManager.Instance.CheckCount(videoCurrency, true))
        {
            SetActiveObjIconVedio(false);
            return false;
        }
        else
        {
            SetActiveObjIconVedio(true);
            return true;
        }
    }

    public void SetActiveObjIconVedio(bool _bool)
    {
    }




}

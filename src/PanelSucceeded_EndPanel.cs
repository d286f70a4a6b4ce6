/*
 * Controls the win panel. It prepares and hides its reward rows before play. On a win,
 * SetInfoReward writes the "section - level" label and fills in the rewards, and showing the panel
 * plays the win sound.
 */
using static LantaLin.SpecialData;
using static LantaLin.SpecialData.Sound;
using UnityEngine;
using UnityEngine.UI;
using Dalsaza.Client.Sound;

public class PanelSucceeded_EndPanel : MonoBehaviour
{


    [Header("Reward")]
    [SerializeField] private EndPanel_Succeeded_Rewards rewards;
    [SerializeField] private Text txtShowIndexLevel;

    public Sfx sfx_Win;

    private string textLevel; 

    public void LoadingBeforeStartGame()
    {
        rewards.LoadingBeforeStartGame();

        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
        rewards.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool)
    {
        // Hiding is silent, so only the reveal after a win plays the sound.
        gameObject.SetActive(_bool);

        if (_bool)
        {
            PlayWinSound();
        }
    }
    public void SetInfo(string _txtLevel)
    {
        SetInfoTextLevel(_txtLevel);
    }
    public void SetInfoTextLevel(string _level)
    {
        txtShowIndexLevel.text = _level;
    }
    public void SetInfoReward(MetaLevels.SectionLevels _sectionLevel, MetaLevels _metaLevels, int _valueCoin, int _indexLevel)
    {
        // For example, _indexLevel 2 with sectionLevels[2].IndexLevel 4 gives "3 - 5", and the
        // rewards are read from that same section.
        int _indexSection = _indexLevel + 1;
        int _indexLevels = _metaLevels.sectionLevels[_indexLevel].IndexLevel + 1;

        textLevel = (_indexSection).ToString() + " - " + (_indexLevels).ToString();

        SetInfo(textLevel);

        rewards.SetInformation(_metaLevels.sectionLevels[_indexLevel], _valueCoin);
    }
    public void PlayWinSound()
    {
        SoundController.Instance.Play((int)sfx_Win);
    }
}

/*
 * Drives one section entry in a level-select list. The menu fills it through SetInformation, which
 * stores the section, city and level index, marks the entry as used, records the active bin, and
 * refreshes the stars and the key-reward marker. LoadingBeforeStartMenu and LoadingBeforeEndMenu
 * must bracket its use: they subscribe and unsubscribe OnClick on the clickable and start and end
 * the stars. A tap is forwarded through a_OnClick with the stored data. SetActive can refuse to
 * show the entry when bin checking is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_TotalLevels_SectionLevels : MonoBehaviour
{
    [SerializeField]
    private Clickable_Ui clickable_Ui;
    [SerializeField]
    private MetaLevels.SectionLevels dataSectionsLevel;
    [SerializeField]
    private DataCity dataCity;
    [SerializeField]
    private BinData binDataIsActive;
    [SerializeField]
    private int indexBinActive;
    [SerializeField]
    private Text text;
    [SerializeField]
    private int indexLevel;
    [SerializeField]
    private GameObject obj;
    [Header("Star")]
    [SerializeField]
    private Menu_SectionLevel_Star stars;
    private bool used;
    public bool CheckBin;
    [Header("Reward")]
    [SerializeField]
    private GameObject objReward;

    public event System.Action<MetaLevels.SectionLevels, DataCity, int> a_OnClick;

    private void OnEnable()
    {
        clickable_Ui.SetDonotClick(false);
    }

    /// <summary>
    /// Resets used, so ReturnUsed is true only after a later SetInformation call.
    /// </summary>
    public void LoadingBeforeStartMenu()
    {
        if (clickable_Ui != null)
        {
            clickable_Ui.a_onClick += OnClick;
        }

        LoadingBeforeStartGame_stars();

        used = false;
    }

    public void LoadingBeforeEndMenu()
    {
        LoadingBeforeEndGame_stars();

        // Unsubscribing here matters: calling LoadingBeforeStartMenu twice without it would add
        // OnClick twice, and each tap would then raise a_OnClick twice.
        clickable_Ui.a_onClick -= OnClick;
    }

    public void OnClick()
    {
        if (a_OnClick != null)
        {
            a_OnClick(dataSectionsLevel, dataCity, indexLevel);
        }
    }
    
    public void DeActiveDonotClick() 
    {
        clickable_Ui.donotClick = false;
    }

    public void SetActive(bool _bool)
    {
        // Only showing is checked; hiding always goes through. With an active bin set and the
        // section in a different bin, an indexBin of 3 against an indexBinActive of 2 returns
        // early, so obj keeps its current state.
        if (_bool && CheckBin)
        {
            if (binDataIsActive != null && dataSectionsLevel.binData != binDataIsActive && dataSectionsLevel.indexBin > indexBinActive)
            {
                return;
            }
        }


        obj.SetActive(_bool);
    }

    public void SetPosition(Vector3 _pos)
    {
        transform.position = _pos;
    }

    public void SetInformation(MetaLevels.SectionLevels _dataSectionsLevel, DataCity _dataCity, int _indexLevel, BinData _binData, int _indexBin)
    {
        dataSectionsLevel = _dataSectionsLevel;
        dataCity = _dataCity;
        indexLevel = _indexLevel;

        used = true;

        // The bin is stored before the stars and reward update, so a later SetActive call compares
        // against this section's bin.
        SetInfoBin(_binData, _indexBin);
        
        SetActiveStars(_dataSectionsLevel.IndexLevel);

        CheckExitRewardInSectionlevel(_dataSectionsLevel);
    }

    public void SetInfoBin(BinData _binData, int _indexBin)
    {
        binDataIsActive = _binData;
        indexBinActive = _indexBin;
    }

    public void SetTextMesh(int _text)
    {
        if (text != null)
        {
            // Displays the number one-based: an index of 0 shows "1".
            text.text = (_text + 1).ToString();
        }
    }

    public bool ReturnUsed() { return used; }


    public void LoadingBeforeStartGame_stars()
    {
        if (stars != null) { stars.LoadingBeforeStartGame(); }
    }

    public void LoadingBeforeEndGame_stars()
    {
        if (stars != null) { stars.LoadingBeforeEndGame(); }
    }

    public void SetActiveStars(int _indexActiveLevel)
    {
        if (stars != null) { stars.SetActiveStars(_indexActiveLevel); }
    }

    public void UpdateStars(MetaLevels.SectionLevels _sectionLevel)
    {
        SetActiveStars(_sectionLevel.IndexLevel);
    }

    public void CheckExitRewardInSectionlevel(MetaLevels.SectionLevels _sectionLevel)
    {
        if (objReward == null) { return; }

        // Levels are scanned from last to first, stopping at the first unfinished level that lists
        // a Key currency. Finished levels are ignored even if they list one. An empty list hides
        // the marker.
        for (int i = _sectionLevel.levels.Count - 1; i >= 0 ; i--)
        {
            if (!_sectionLevel.levels[i].finished)
            {
                for (int y = _sectionLevel.levels[i].currencyies.Count - 1; y >= 0; y--)
                {
                    if (_sectionLevel.levels[i].currencyies[y].type == LantaLin.SpecialData.NameCurrency.Key)
                    {                        
                        SetActiveReward(true);
                        return;
                    }
                }
            }            
        }

        SetActiveReward(false);
    }

    /// <summary>
    /// Unlike CheckExitRewardInSectionlevel, this does not check for null, so objReward must be
    /// assigned when it is called directly.
    /// </summary>
    public void SetActiveReward(bool _bool)
    {
        objReward.SetActive(_bool);
    }
}

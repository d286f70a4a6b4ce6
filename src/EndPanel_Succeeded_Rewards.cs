/*
 * Shows the win panel's reward rows. The coin row always gets the amount passed in, while the gem
 * and key rows appear only when the section's current level lists those currencies.
 */
using static LantaLin.SpecialData;
using UnityEngine;

public class EndPanel_Succeeded_Rewards : MonoBehaviour
{
    [SerializeField] private SucceededPanel_Reward_Coin coin;
    [SerializeField] private SucceededPanel_Reward_Gem gem;
    [SerializeField] private SucceededPanel_Reward_Key key;

    private int _indexLevel;
    public void LoadingBeforeStartGame()
    {
       
        coin.LoadingBeforeStartGame();
        gem.LoadingBeforeStartGame();
        key.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        coin.LoadingBeforeEndGame();
        gem.LoadingBeforeEndGame();
        key.LoadingBeforeEndGame();
    }

    public void SetInformation(MetaLevels.SectionLevels _sectionLevel, int _valueCoin)
    {
        _indexLevel = _sectionLevel.IndexLevel;

        // This scans the current level's currencies from last to first and ignores any other type.
        // A row that is not listed stays as LoadingBeforeStartGame left it, which is hidden. If a
        // type appears twice, the earliest entry's count wins because it is written last.
        for (int i = (_sectionLevel.levels[_indexLevel].currencyies.Count - 1); i >= 0 ; i--)
        {
            if (_sectionLevel.levels[_indexLevel].currencyies[i].type == NameCurrency.Gem)
            {
                gem.SetActive(true, _sectionLevel.levels[_indexLevel].currencyies[i].count);
              
            }
            else if (_sectionLevel.levels[_indexLevel].currencyies[i].type == NameCurrency.Key)
            {
                key.SetActive(true, _sectionLevel.levels[_indexLevel].currencyies[i].count);
            }
        }
        coin.SetActive(true, _valueCoin);

       
    }
}

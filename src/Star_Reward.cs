/*
 * Shows a level's reward icon. The icon is hidden when the level has no currencies; otherwise the
 * image takes a currency sprite from CurrencyManager and is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Star_Reward : MonoBehaviour
{
    [SerializeField]
    private Image image;

    public void LoadingBeforeStartMenu()
    {

    }

    public void LoadingBeforeSelectSectionLevels(MetaLevels.SectionLevels.Level _level)
    {
        SetInformation(_level);
    }

    public void LoadingBeforeEndMenu()
    {

    }


    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
    }

    public void SetInformation(MetaLevels.SectionLevels.Level _Level)
    {
        if (_Level.currencyies.Count <= 0)
        {

            SetActive(false);
            return;
        }
        // The loop runs from the last entry down to the first, so the sprite left showing is the
        // one for currencyies[0].
        for (int i = _Level.currencyies.Count - 1; i >= 0; i--)
        {
            image.sprite = CurrencyManager.Instance.GetCurrency(_Level.currencyies[i], false, false).sprite;
            SetActive(true);
        }


    }
}

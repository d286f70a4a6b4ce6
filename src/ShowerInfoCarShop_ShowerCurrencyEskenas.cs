/*
 * Currency display in the car shop. It shows the sprite of the configured currency from
 * CurrencyManager and opens the currency shop panel either from its plus button or when
 * ActiveEskenasShop is called. Loading calls are passed on to the panel and the plus button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowerInfoCarShop_ShowerCurrencyEskenas : MonoBehaviour
{
    [SerializeField] CurrencyManager.CurrencyName currencyName;
    [SerializeField] Image imageCurrency;
    [SerializeField] ShowerCarShow_Currency_Plus plusButton;
    [SerializeField] ShowertEskenasShop eskenasShop;

    private void OnEnable()
    {
        plusButton.a_OnClick += OnClickPlusButton;
    }
    private void OnDisable()
    {
        plusButton.a_OnClick -= OnClickPlusButton;
    }
    public void LoadingBeforeStartGame()
    {
        // The sprite is read once per LoadingBeforeStartGame call.
        SetImageCurrency();
        eskenasShop.LoadingBeforeStartGame();
        plusButton.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        eskenasShop.LoadingBeforeEndGame();
        plusButton.LoadingBeforeEndGame();
    }
    public void SetImageCurrency()
    {
        imageCurrency.sprite = CurrencyManager.Instance.GetCurrency(currencyName).sprite;
    }

    public void OnClickPlusButton()
    {
        eskenasShop.SetActive(true);
    }

    public void ActiveEskenasShop(bool _bool)
    {
        eskenasShop.SetActive(_bool);
    }
}

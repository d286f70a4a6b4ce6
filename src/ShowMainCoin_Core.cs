/*
 * Shows a coin value as plain text in a UI Text element, formatted only by the integer's ToString.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMainCoin_Core : MonoBehaviour
{
    [SerializeField] private Text txt_ShowCoin;

    public void SetShowCoin(int _ValueCoin)
    {
        SetText(_ValueCoin);
    }
    public void SetText(int _value)
    {
        txt_ShowCoin.text = _value.ToString();
    }
}

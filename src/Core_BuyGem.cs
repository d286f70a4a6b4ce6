/*
 * Relays clicks from a Clickable_Ui as its own a_OnClick event, but only between
 * LoadingBeforeStartGame and LoadingBeforeEndGame, which add and remove the subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Core_BuyGem : MonoBehaviour
{
    [SerializeField] private Clickable_Ui clickable_Ui;
    public void LoadingBeforeStartGame()
    {
        clickable_Ui.a_onClick += OnClick;
    }

    public void LoadingBeforeEndGame()
    {
        clickable_Ui.a_onClick -= OnClick;
    }
    public void OnClick()
    {
        a_OnClick?.Invoke();
    }
    public event Action a_OnClick;
}

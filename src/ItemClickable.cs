/*
 * Turns a Clickable_Ui click into a hide-and-notify step. While enabled, it listens to the UI's
 * a_onClick, and on a click it deactivates its own GameObject and raises a_OnClick with itself as
 * the argument. Deactivating runs OnDisable, which drops the UI subscription until the object is
 * shown again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ItemClickable : MonoBehaviour
{
    public Clickable_Ui clickable_Ui;

    public event Action<ItemClickable> a_OnClick;

     void OnEnable()
    {
        clickable_Ui.a_onClick += OnClick;
    }

    void OnDisable()
    {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void LoadingBeforeStartGame()
    {
        SetActive(true); 
    }

    public void LoadingBeforeEndGame()
    {
    }



    public void OnClick()
    {
        // Hiding first detaches from clickable_Ui, so further clicks from it are not handled until
        // the object is enabled again.
        SetActive(false);

        if (a_OnClick != null)
        {
            a_OnClick(this);
        }
    }

    public void Active()
    {
        this.gameObject.SetActive(true);
    }

    public void DeActive()
    {
        this.gameObject.SetActive(false);
    }

    public void SetActive(bool _bool)
    {
        if (_bool == true)
        {
            Active();
        }
        else
            DeActive();

    }
}

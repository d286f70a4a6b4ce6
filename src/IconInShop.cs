/*
 * Tab icon for the shop window: a click on its Clickable_Ui raises a_OnClick and then turns on
 * this icon's selected look and its panel. The listener is attached in OnEnable and removed in
 * OnDisable, so clicks only register while the object is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//ICON in GemShopManager
public class IconInShop : MonoBehaviour
{
    public GameObject objPanel;
    public Clickable_Ui clickable_Ui;
    public GameObject objectActive;
    public GameObject objDeActive;

    #region events
    public event Action a_OnClick;
    #endregion events
    #region LoadingGame

    private void OnEnable()
    {
        clickable_Ui.a_onClick += OnClick;
    }
    private void OnDisable()
    {
        clickable_Ui.a_onClick -= OnClick;
    }
    public void LoadingBeforeStartGame()
    {

    }

    public void LoadingBeforeEndGame()
    {

    }
    #endregion LoadingGame

    #region Actions
    public void OnClick()
    {
        if (a_OnClick != null)
        {
            a_OnClick();
        }
        // Runs after a_OnClick because ManagerIconsInShop's handler deselects every icon, this one
        // included; selecting it again afterwards leaves only the clicked tab active.
        SetActive(true);

    }

    /// <summary>
    /// set active Icon and panel
    /// </summary>
    /// <param name="_bool"></param>
    public void SetActive(bool _bool)
    {
        objectActive.SetActive(_bool);
        // objectActive and objDeActive are always set to opposite states, so one of the two looks
        // shows at a time.
        objDeActive.SetActive(!_bool);

        SetActivePanel(_bool);
    }

    /// <summary>
    /// Set active panel "Shower"
    /// </summary>
    /// <param name="_bool"></param>
    public void SetActivePanel(bool _bool)
    {
        objPanel.SetActive(_bool);
    }

    #endregion Actions


}

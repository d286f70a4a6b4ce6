/*
 * Wraps the currency bar shown in the menu. It relays the gem menu's plus click through its own
 * a_OnClickPlusGem event, and it shows the bar and sets up the gem menu during menu loading.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class ShowerEnergyAndCoinAndGem : MonoBehaviour
{
    public event Action a_OnClickPlusGem;

    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private ShowerGem_Menu showerGem_Menu;
   
    private void OnEnable()
    {
        // The relay is attached only while this object is enabled and is removed in OnDisable,
        // which keeps the subscription paired.
        showerGem_Menu.a_OnClickPlus += OnClickPlusGem;
    }
    private void OnDisable()
    {
        showerGem_Menu.a_OnClickPlus -= OnClickPlusGem;
    }

    private void Start()
    {
    }
    public void LoadingBeforeStartMenu()
    {
        // The bar is made visible before the gem menu runs its own start logic.
        SetActive(true);
        showerGem_Menu.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndMenu()
    {
        showerGem_Menu.LoadingBeforeEndGame();
    }
    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    /// //============================================onclick====================
    #region OnClick Event
    //-----------------------------------
    public void OnClickPlusGem()
    {
        // With no subscriber, the click is ignored.
        if(a_OnClickPlusGem!=null)
        a_OnClickPlusGem();
    }
    #endregion

}

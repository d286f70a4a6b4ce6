/*
 * Popup shown when the player lacks gems: the buy button hides it and asks Core to open the gem
 * shop, while the exit button and a click on the surrounding area only hide it. Click handlers are
 * added in OnEnable and removed in OnDisable, so they fire only while the popup is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Core_MassageDoNotHaveGem : MonoBehaviour {

    #region inspector

    [SerializeField] Core_BuyGem buy;
    [SerializeField] Clickable_Ui clickable_Ui_Exit;
    [SerializeField] Clickable_Ui clickable_Ui_Environment;


    #endregion


    void OnEnable() {


        // buy may be left unassigned, but both Clickable_Ui fields must be set or these
        // subscriptions throw.
        if (buy != null)
        {
            buy.a_OnClick += OnClickBuy;
        }

        clickable_Ui_Exit.a_onClick += OnClickExit;
        clickable_Ui_Environment.a_onClick += OnClickExit;
    }

    private void OnDisable()
    {

        if (buy != null)
        {
            buy.a_OnClick -= OnClickBuy;
        }

        clickable_Ui_Exit.a_onClick -= OnClickExit;
        clickable_Ui_Environment.a_onClick -= OnClickExit;
    }

    /// <summary>
    /// Passes start-up loading on to buy, then starts the popup hidden; hiding it runs OnDisable.
    /// </summary>
    public void LoadingBeforeStartGame() {

        if (buy != null) 
        {
            buy.LoadingBeforeStartGame();
        }

        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {

        if (buy != null)
        {
            buy.LoadingBeforeEndGame();
        }

    }

    

    public void OnClickBuy() 
    {
        SetActive(false);
        Core.Instance.ActiveGemShop();
    }

    public void SetActive(bool _bool) 
    {
        gameObject.SetActive(_bool);
    }

    public void OnClickExit() 
    {

        SetActive(false);

    }

}

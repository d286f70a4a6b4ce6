/*
 * Shop window root. SetActive shows or hides obj and, only when showing, passes the tab flags to
 * ManagerIconsInShop, which picks gem, booster or special in that priority. Game start and the
 * exit button both hide the window, so the tab flags they pass are not used.
 */
using UnityEngine;

public class ShowerShopManager : MonoBehaviour
{
    [SerializeField] GameObject obj;
    [SerializeField] Clickable_Ui clickable_Ui_Exit;

    [SerializeField] ManagerIconsInShop managerIconsInShop;
    [SerializeField] BoosterShopManager boosterShopManager;


    private void OnEnable()
    {
        clickable_Ui_Exit.a_onClick += OnClickExit;
    }
    private void OnDisable()
    {
        clickable_Ui_Exit.a_onClick -= OnClickExit;
    }
    public void LoadingBeforeStartGame()
    {
        //defult
        boosterShopManager.LoadingBeforeStartGame();
        SetActive(false, false, false, true);
    }

    public void LoadingBeforeEndGame()
    {
        boosterShopManager.LoadingBeforeEndGame();
    }

    /// <summary>
    /// With the default flags, showing the window selects the special tab.
    /// </summary>
    public void SetActive(bool _bool, bool _activeGemShop = false, bool _activeBoosterShop = false, bool _activeSpecialShop = true)
    {
        obj.SetActive(_bool);

        if (_bool)
        {
            ActiveShop(_activeGemShop, _activeBoosterShop, _activeSpecialShop);
        }
    }
    public void OnClickExit()
    {
        SetActive(false, false, false, true);
    }

    public void ActiveShop(bool _activeGemShop = false, bool _activeBoosterShop = false, bool _activeSpecialShop = true)
    {
        managerIconsInShop.ActiveShowerShop(_activeGemShop, _activeBoosterShop, _activeSpecialShop);
    }
}

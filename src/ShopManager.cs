/*
 * Shop entry point reached through Instance, which finds the object in the scene if read before
 * Awake. Loading calls go to the car shop and to the shop display. Opening the shop is passed to
 * ShowerShopManager with flags for the gem, booster and special sections.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    private static ShopManager _refrence;
    public static ShopManager Instance {
        get{
            if(_refrence == null)
            {
                _refrence = FindObjectOfType<ShopManager>();
            }
            return _refrence;
        }
    }

   
    public CarShopManager carShopManager;
    [SerializeField] private ShowerShopManager showerShopManager;
   
    private void Awake() {
        _refrence = this;
    }

    public void LoadingBeforeStartGame()
    {
        carShopManager.LoadingBeforeStartGame();
        showerShopManager.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        carShopManager.LoadingBeforeEndGame();
        showerShopManager.LoadingBeforeEndGame();
    }

    

    /// <summary>
    /// This always opens the display; with no arguments, only the special section flag is true.
    /// </summary>
    public void OnClickIconShop(bool _activeGemShop = false, bool _activeBoosterShop = false , bool _activeSpecialShop = true)
    {

        SetActiveShowerShopManager(true,_activeGemShop, _activeBoosterShop, _activeSpecialShop);

    }

    public void SetActiveShowerShopManager(bool _bool, bool _activeGemShop = false, bool _activeBoosterShop = false , bool _activeSpecialShop = true)
    {
        
        showerShopManager.SetActive(_bool , _activeGemShop , _activeBoosterShop ,_activeSpecialShop);
    }

    
}

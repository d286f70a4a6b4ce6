/*
 * Sets up each booster shop controller from the shop data before a match and resets them after it.
 * It also turns a failed purchase on any controller into the shared "not enough gems" notice. That
 * handler is attached while this object is enabled and detached when it is disabled.
 */
using Coffee.UIExtensions;
using Dalsaza.Client.Sound;
using static LantaLin.SpecialData;
using static LantaLin.SpecialData.Sound;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoosterShopManager : MonoBehaviour
{
    public Core_MassageDoNotHaveGem massageDoNotHaveGem;
    [SerializeField] DataBoosterShopAndPowerUpShop dataBoosterAndPowerShop;
    [SerializeField] BoosterShopController[] boosterShopControllers;

    private void OnEnable()
    {
        for (int i = 0; i < boosterShopControllers.Length; i++)
        {
            boosterShopControllers[i].a_CanNotBuy += CantBuyBooster;
        }
    }
    private void OnDisable()
    {
        for (int i = 0; i < boosterShopControllers.Length; i++)
        {
            boosterShopControllers[i].a_CanNotBuy -= CantBuyBooster;
        }
    }
    public void LoadingBeforeStartGame()
    {
        for (int i = boosterShopControllers.Length - 1; i >= 0; i--)
        {
            // Controller i receives infos[i], so infos must hold at least as many entries as there
            // are controllers, or an IndexOutOfRangeException is thrown.
            boosterShopControllers[i].LoadingBeforeStartGame(dataBoosterAndPowerShop.infos[i]);
        }
    }
    public void LoadingBeforeEndGame()
    {
        for (int i = boosterShopControllers.Length - 1; i >= 0; i--)
        {
            boosterShopControllers[i].LoadingBeforeEndGame();
        }
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }
    public void CantBuyBooster()
    {
        Core.Instance.SetActiveMassageDonotHaveGem(true);
    }
}

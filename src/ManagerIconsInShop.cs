/*
 * Selects one of three shop tabs at a time. While enabled, it listens to each icon's a_OnClick and
 * answers by deselecting all three. The clicked icon then selects itself again, because IconInShop
 * raises the event before its own SetActive(true). ActiveShowerShop lets callers pick the tab
 * directly.
 */
using UnityEngine;

public class ManagerIconsInShop : MonoBehaviour
{
    [SerializeField] IconGemShop iconGemShop;
    [SerializeField] IconSpecialPackageShop iconSpecialPackage;
    [SerializeField] IconBoosterShop iconBoosterShop;

    private void OnEnable()
    {
        iconGemShop.a_OnClick += OnClickIcon;
        iconSpecialPackage.a_OnClick += OnClickIcon;
        iconBoosterShop.a_OnClick += OnClickIcon;
    }
    private void OnDisable()
    {
        iconGemShop.a_OnClick -= OnClickIcon;
        iconSpecialPackage.a_OnClick -= OnClickIcon;
        iconBoosterShop.a_OnClick -= OnClickIcon;

    }


    //defult
    public void LoadingBeforeStartGame()
    {
        // IconInShop's versions of these methods have empty bodies, and none of the three
        // subclasses replaces them, so these calls change nothing.
        iconGemShop.LoadingBeforeStartGame();
        iconSpecialPackage.LoadingBeforeStartGame();
        iconBoosterShop.LoadingBeforeStartGame();

    }

    public void LoadingBeforeEndGame()
    {
        iconGemShop.LoadingBeforeEndGame();
        iconSpecialPackage.LoadingBeforeEndGame();
        iconBoosterShop.LoadingBeforeEndGame();
    }

    public void OnClickIcon()
    {
        iconGemShop.SetActive(false);
        iconSpecialPackage.SetActive(false);
        iconBoosterShop.SetActive(false);

    }

    public void ActiveShowerShop(bool _activeGemShop = false, bool _activeBoosterShop = false, bool _activeSpecialShop = true)
    {

        // Clears all tabs first, then selects the first true flag in the order gem, booster,
        // special. With the defaults the special tab is chosen; with all three false, none is.
        OnClickIcon();
        if (_activeGemShop)
        {
            iconGemShop.SetActive(true);
        }
        else if (_activeBoosterShop)
        {
            iconBoosterShop.SetActive(true);
        }
        else if (_activeSpecialShop)
        {
            iconSpecialPackage.SetActive(true);
        }

    }





}

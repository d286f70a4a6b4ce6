/*
 * Shop entry button: while enabled, a click on its Clickable_Ui raises a_OnClick and then asks the
 * ShopManager singleton to open with the flags false, false, true.
 */
using UnityEngine;

public class IconShop : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui;
    /// <summary>
    /// Looked up through ShopManager.Instance on every access; nothing is cached.
    /// </summary>
    ShopManager shopManager {get{ return ShopManager.Instance; } }
    public event System.Action a_OnClick;
    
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
        //defult

    }

    public void LoadingBeforeEndGame()
    {

    }

    public void OnClick()
    {
        if(a_OnClick != null)
        {
            a_OnClick();
        }

        shopManager.OnClickIconShop(false, false, true);
    }


}

/*
 * Wraps a car-shop button: LoadingBeforeStartGame hooks its Clickable_Ui and shows obj,
 * LoadingBeforeEndGame unhooks it, and each click is re-raised as a_OnClick.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

public class IconCarShop : MonoBehaviour
{

    [SerializeField] Clickable_Ui clickable_Ui;
    [SerializeField] GameObject obj;

    public event System.Action a_OnClick;

    public void LoadingBeforeStartGame()
    {
        // Subscribes here rather than in OnEnable, so each call needs a matching
        // LoadingBeforeEndGame, or a click fires a_OnClick more than once.
        clickable_Ui.a_onClick += Onclick;
        SetActive(true);
    }

    public void LoadingBeforeEndGame()
    {
        clickable_Ui.a_onClick -= Onclick;
    }

    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    public void Onclick()
    {
        if(a_OnClick != null)
        {
            a_OnClick();
        }
    }


}

/*
 * Daily-reward button: LoadingBeforeStartGame subscribes to its Clickable_Ui and shows obj,
 * LoadingBeforeEndGame unsubscribes, and clicks are relayed as a_OnClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconShowerDailyReward : MonoBehaviour
{

    [SerializeField] GameObject obj;
    [SerializeField] Clickable_Ui clickable_Ui;
    [SerializeField] Image imageIcon;

    public event System.Action a_OnClick;

    public void LoadingBeforeStartGame()
    {
        // Pair each call with LoadingBeforeEndGame; a second subscription would relay each click
        // twice.
        clickable_Ui.a_onClick += OnClick;
        SetActive(true);
    }

    public void LoadingBeforeEndGame()
    {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }

    public void OnClick()
    {
        if (a_OnClick != null)
        {
            a_OnClick();
        }
    }

}

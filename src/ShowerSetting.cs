/*
 * Opens the settings panel when the settings icon is clicked. The click is wired while this
 * component is enabled, and the loading calls are passed on to the panel and the icon.
 */
using UnityEngine;

public class ShowerSetting : MonoBehaviour
{
    [SerializeField] IconSetting icon;
    [SerializeField] InfoSetting info;
    private void OnEnable() {
        icon.a_OnClick += OnClickIcon;
    }

    private void OnDisable() {
        icon.a_OnClick -= OnClickIcon;
    }

    public void LoadingBeforeStartGame()
    {
        info.LoadingBeforeStartGame();

        icon.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        info.LoadingBeforeEndGame();
        icon.LoadingBeforeEndGame();
    }

    public void OnClickIcon()
    {
        ActiveInfo();
    }

    public void ActiveInfo()
    {
        info.SetActive(true);
    }

    
}

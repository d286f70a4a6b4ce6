/*
 * Settings panel that holds three Setting_Sound toggles and an exit button that hides the panel.
 * Start wires the exit click and lets each toggle apply its saved state, then hides the panel, so
 * it stays closed until SetActive(true) is called.
 */
using UnityEngine;

public class InfoSetting : MonoBehaviour
{
    [SerializeField] private GameObject obj;
    [SerializeField] private Clickable_Ui clickable_Ui_Exit;
    [SerializeField] Setting_Sound music;
    [SerializeField] Setting_Sound sfx;
    [SerializeField] Setting_Sound dialog;

    
    public void LoadingBeforeStartGame()
    {
        clickable_Ui_Exit.a_onClick += OnClickExit;

        music.LoadingBeforeStartGame();
        sfx.LoadingBeforeStartGame();
        dialog.LoadingBeforeStartGame();

        // Hiding comes last, so the toggles have already set their icons and mixer state.
        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {
        clickable_Ui_Exit.a_onClick -= OnClickExit;

        music.LoadingBeforeEndGame();
        sfx.LoadingBeforeEndGame();
        dialog.LoadingBeforeEndGame();
    }


    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }
    
    public void OnClickExit()
    {
        SetActive(false);
    }
}

/*
 * Currency shop panel: it starts hidden, and while enabled either of its two Clickable_Ui buttons,
 * exit and black page, closes it; callers open it with SetActive(true).
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowertEskenasShop : MonoBehaviour
{
    [SerializeField] GameObject obj;
    [SerializeField] Clickable_Ui clickable_Ui_Exit;
    [SerializeField] Clickable_Ui clickable_Ui_BlackPage;
    private void OnEnable()
    {
        clickable_Ui_Exit.a_onClick += OnClickExit;
        // Both buttons share OnClickExit, so they behave identically.
        clickable_Ui_BlackPage.a_onClick += OnClickExit;
    }
    private void OnDisable()
    {
        clickable_Ui_Exit.a_onClick -= OnClickExit;
        clickable_Ui_BlackPage.a_onClick -= OnClickExit;
    }
    public void LoadingBeforeStartGame()
    {
        SetActive(false);
    }

    public void LoadingBeforeEndGame()
    {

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

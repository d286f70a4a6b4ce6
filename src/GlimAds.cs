/*
 * Hooks OnClick to the clickable's a_onClick while enabled and unhooks it when disabled.
 */
using UnityEngine;

public class GlimAds : MonoBehaviour
{
    public Clickable_Ui clickable_Ui;
    private void OnEnable()
    {
        clickable_Ui.a_onClick += OnClick;
    }

    private void OnDisable()
    {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void OnClick()
    {

    }

}

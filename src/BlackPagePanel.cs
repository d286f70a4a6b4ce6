/*
 * Turns obj off whenever clickable_Ui reports a click, listening only while this component is
 * enabled.
 */
using UnityEngine;

public class BlackPagePanel : MonoBehaviour {
    public Clickable_Ui clickable_Ui;
    public GameObject obj;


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
        obj.SetActive(false);
    }

}

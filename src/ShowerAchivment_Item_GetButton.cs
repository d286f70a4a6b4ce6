/*
 * Turns a click reported by a Clickable_Ui into the a_OnClick event, then hides its own button
 * object.
 */
using System;
using UnityEngine;

public class ShowerAchivment_Item_GetButton : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private Clickable_Ui clickable_Ui;
    [SerializeField]
    private GameObject obj;

    #endregion Fields

    #region Events

    public event Action a_OnClick;

    #endregion Events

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

    }
    public void LoadingBeforeEndGame()
    {

    }
    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);
    }
    public bool ReturnIsActive()
    {
        return obj.activeSelf;
    }
    public Transform ReturnTr()
    {
        // This component's own transform, which may differ from that of the shown obj.
        return transform;
    }
    public void OnClick()
    {
        if (a_OnClick != null)
        {
            a_OnClick();
        }

        // Hidden after the event is raised, so a second click cannot be reported until a caller
        // shows the button again.
        SetActive(false);
    }



}

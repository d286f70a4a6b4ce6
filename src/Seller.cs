/*
 * Seller button. It forwards a click from either a world Clickable or a UI Clickable_Ui as
 * a_OnClickUp, which PowerUpManager handles, unless its info panel is open. It also hides itself
 * while the ObvirexRobot waits for a unit and restores its earlier visibility afterwards.
 */
using System;
using UnityEngine;

public class Seller : MonoBehaviour
{
    [SerializeField] private LayerSetting layerSetting;
    [SerializeField] private Clickable clickable;
    [SerializeField] private Clickable_Ui clickable_Ui;
    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    /// <summary>
    /// Remembers whether the button was visible so it can be restored after the robot flow.
    /// </summary>
    private bool isActive;
    public event Action a_OnClickUp;


    private void OnEnable()
    {
        if (clickable != null)
        {
            clickable.a_OnClickDown += OnClickDown;
            clickable.a_OnClickUp += OnClickUp;

        }
        if (clickable_Ui != null)
        {
            clickable_Ui.a_onClick += OnClickUp;
        }

    }
    private void OnDisable()
    {
        if (clickable != null)
        {
            clickable.a_OnClickDown -= OnClickDown;
            clickable.a_OnClickUp -= OnClickUp;
        }
        if (clickable_Ui != null)
        {
            clickable_Ui.a_onClick -= OnClickUp;
        }
    }
    public void LoadingBeforeStartGame()
    {
        if (layerSetting != null)
        {
            layerSetting.SetFirstOrderLayer();
        }
        showerInfo.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        showerInfo.LoadingBeforeEndGame();
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }
    public void OnClickDown()
    {

    }
    /// <summary>
    /// Ignored while the info panel is showing, so no use request is raised then.
    /// </summary>
    public void OnClickUp()
    {
        if (showerInfo.ReturnIsActive())
        {
            return;
        }
        a_OnClickUp?.Invoke();
    }
    /// <summary>
    /// Must come before SelectedUnit_ObvirexRobot: a visible button records true and hides, then is
    /// shown again. Calling this twice in a row records false the second time and leaves the button
    /// hidden.
    /// </summary>
    public void OnClickObvirexRobot()
    {
        isActive = false;
        if (gameObject.activeSelf)
        {
            isActive = true;
        }
        gameObject.SetActive(false);
    }
    public void SelectedUnit_ObvirexRobot()
    {
        gameObject.SetActive(isActive);
    }
}

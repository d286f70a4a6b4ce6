/*
 * Acts as a menu icon that passes its clickable's tap on through a_OnClick while enabled, and
 * shows or hides a red-dot object from a flag the caller supplies.
 */
using System;
using UnityEngine;
public class ShowerAchivment_Icon : MonoBehaviour
{
    [SerializeField] private GameObject objRedPoint;
    public Clickable_Ui clickable_Ui;
    public event Action a_OnClick;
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
        SetActive(true);
    }
    public void LoadingBeforeEndGame()
    {
    }
    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
    }
    #region event function
    public void OnClick()
    {
        a_OnClick?.Invoke();
    }
    /// <summary>
    /// Only toggles the red dot: true shows it and false hides it.
    /// </summary>
    public void IsReadyAchivment(bool _bool)
    {
        SetActiveRedPoint(_bool);
    }
    public void SetActiveRedPoint(bool _bool)
    {
        objRedPoint.SetActive(_bool);
    }
    #endregion
}

/*
 * Base booster button: it passes clicks from its Clickable_Ui on to a_OnClick unless the info
 * popup is open, and it holds the booster's active flag and sprite. Each subclass picks its info
 * text type before the shared setup runs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Booster : MonoBehaviour
{
    public TypeBooster typeBooster;


    [SerializeField] protected Clickable_Ui button;
    [SerializeField] Image imageBooster;

    [Header("ShoweInfo")]
    public ShowerInfoByClick showerInfo;

    public event Action a_OnClick;

    private float value;
    private bool clicked;
    bool isActive;
    /// <summary>
    /// The click handler is hooked up only while the object is enabled, so a disabled booster does
    /// not react to clicks.
    /// </summary>
    void OnEnable()
    {
        button.a_onClick += OnClick;
    }

    void OnDisable()
    {
        button.a_onClick -= OnClick;
    }

    public void LoadingBeforeStartGame()
    {
        showerInfo.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        showerInfo.LoadingBeforeEndGame();
    }

    public void OnClick()
    {
        // A click made while the info popup is showing does not use the booster.
        if (!showerInfo.ReturnIsActive())
        {
            if (a_OnClick != null)
                a_OnClick();
        }
    }

    /// <summary>
    /// Keeps isActive in step with the GameObject so that BoosterManager can ask for it later.
    /// </summary>
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }

    public virtual void SetInformation(DataBoosters.DataBooster _dataBooster)
    {
        value = _dataBooster.value;
        imageBooster.sprite = _dataBooster.image;
    }

    public TypeBooster ReturnTypeBooster()
    {
        return typeBooster;
    }

    public bool ReturnIsActive()
    {
        return isActive;
    }
}

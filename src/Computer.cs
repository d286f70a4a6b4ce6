/*
 * Relays clicks from a world clickable or a UI clickable as an a_OnClickUp event that carries a
 * stored description, and shows or hides this object together with a linked one.
 */
using UnityEngine;

public class Computer : MonoBehaviour
{
    [SerializeField] private GameObject obj;
    [SerializeField] private string descriptionSpecialUnit;

    [SerializeField] private Clickable clickable;
    [SerializeField] private Clickable_Ui clickable_ui;

    public event System.Action<string> a_OnClickUp;

    /// <summary>
    /// Subscriptions made here stay until LoadingBeforeEndGame removes them, so the two calls must
    /// be paired once each game.
    /// </summary>
    public void LoadingBeforeStartGame()
    {
        SetActive(false);
        // Clicks that arrive before SetInformation therefore raise a_OnClickUp with null.
        descriptionSpecialUnit = null;
        if (clickable != null)
        {
            clickable.a_OnClickUp += OnClickUp;
            clickable.a_OnClickDown += OnClickDown;

        }

        if (clickable_ui != null)
        {
            clickable_ui.a_onClick += OnClickUp;
        }
    }

    public void LoadingBeforeEndGame()
    {
        if (clickable != null)
        {
            clickable.a_OnClickUp -= OnClickUp;
            clickable.a_OnClickDown -= OnClickDown;
        }

        if (clickable_ui != null)
        {
            clickable_ui.a_onClick -= OnClickUp;

        }
    }

    public void SetActive(bool _bool)
    {
        obj.SetActive(_bool);

        gameObject.SetActive(_bool);
    }

    public void SetInformation(string _description)
    {
        descriptionSpecialUnit = _description;
    }

    public void OnClickUp()
    {
        if (a_OnClickUp != null)
        {
            a_OnClickUp(descriptionSpecialUnit);
        }
    }

    public void OnClickDown()
    {

    }
}

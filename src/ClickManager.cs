/*
 * Routes mouse presses and releases to scene objects. Each frame with a left-button change, Update
 * calls HandleClick. HandleClick skips input over the UI, converts the mouse position to a world
 * point through camera, and asks every registered Clickable whether it was hit. Among the hits,
 * the one with the largest ReturnOverLap receives OnClickDown or OnClickUp. Clickables join and
 * leave the shared static list through AddListClickable and RemoveListClickable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ClickManager : MonoBehaviour {

    #region Singleton

    private static ClickManager _refrence;
    /// <summary>
    /// Found lazily with FindObjectOfType and cached; stays null while no ClickManager exists in
    /// the loaded scenes.
    /// </summary>
    public static ClickManager Instance
    {
        get
        {
            if (_refrence == null)
            {
                _refrence = FindObjectOfType<ClickManager>();
            }
            return _refrence;
        }
    }

    #endregion

    /// <summary>
    /// Static, so it outlives scene loads and is shared by every ClickManager; entries stay until
    /// they are removed.
    /// </summary>
    public static List<Clickable> clickables = new List<Clickable>();
    public Camera camera;
    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
        {
            HandleClick();
        }

      
    }

    /// <summary>
    /// Duplicates are ignored, so registering twice still yields a single entry.
    /// </summary>
    public static void AddListClickable(Clickable _clickable)
    {
        if (!clickables.Contains(_clickable))
        {
            clickables.Add(_clickable);
        }
    }

    public static void RemoveListClickable(Clickable _clickable)
    {
        if (clickables.Contains(_clickable))
        {
            clickables.Remove(_clickable);
        }
    }

    Clickable click;
    public void HandleClick()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Returning here also skips the release check below when the press and release fall in
            // the same frame.
            if (PointerOnUi())
                return;
            click = null;
            // Scans from the newest entry; since only a strictly larger ReturnOverLap replaces the
            // choice, ties go to the later-registered Clickable.
            for (int i = clickables.Count - 1; i >= 0; i--)
            {
                if (clickables[i].CheckClick(camera.ScreenToWorldPoint(Input.mousePosition)))
                {
                    if (click == null)
                    {
                        click = clickables[i];
                    }
                    else
                    {
                        if (clickables[i].ReturnOverLap() > click.ReturnOverLap())
                        {
                            click = clickables[i];
                        }
                    }
                }

            }
            if (click != null)
            {
                click.OnClickDown();
            }
        }
        if (Input.GetMouseButtonUp(0))
        {


            if (PointerOnUi())
                return;

            click = null;

            for (int i = clickables.Count - 1; i >= 0; i--)
            {
                if (clickables[i].CheckClick(camera.ScreenToWorldPoint(Input.mousePosition)))
                {
                    if (click == null)
                    {
                        click = clickables[i];
                    }
                    else
                    {
                        if (clickables[i].ReturnOverLap() > click.ReturnOverLap())
                        {
                            click = clickables[i];
                        }
                    }
                }

            }
            if (click != null)
            {
                click.OnClickUp();
            }
        }
    }


    /// <summary>
    /// Any hit from any raycaster known to the current EventSystem counts as being over UI.
    /// </summary>
    public bool PointerOnUi()
    {
        PointerEventData m_PointerEventData = new PointerEventData(EventSystem.current);
        m_PointerEventData.position =new Vector2( Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> results = new List<RaycastResult>();

        EventSystem.current.RaycastAll(m_PointerEventData, results);

        return results.Count > 0;
    }

}

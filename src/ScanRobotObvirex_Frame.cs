/*
 * Shows and hides a frame object and fires the "Idle" animator trigger when a unit is selected;
 * the frame starts hidden when the game loads.
 */
using UnityEngine;

public class ScanRobotObvirex_Frame : MonoBehaviour
{
    [SerializeField] private GameObject obj;
    [SerializeField] private Animator an;

    public void LoadingBeforeStartGame()
    {
        DeActive();
    }

    public void LoadingBeforeEndGame()
    {
    }

    /// <summary>
    /// SetInfo(false) does nothing, so the frame is hidden only through DeActive.
    /// </summary>
    public void SetInfo(bool _bool)
    {
        if(_bool)
        {
            Active();
        }

    }

    public void SelectUnit()
    {
        ActiveIdle();
    }

    public void Active()
    {
        obj.SetActive(true);
    }

    public void DeActive()
    {
        obj.SetActive(false);
    }

    public void ActiveIdle()
    {
        an.SetTrigger ( "Idle" );
    }
}

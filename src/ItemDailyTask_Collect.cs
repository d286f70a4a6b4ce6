/*
 * Forwards clicks from a Clickable_Ui to its own a_OnClick event and remembers whether it was
 * shown through SetActive.
 */
using UnityEngine;

public class ItemDailyTask_Collect : MonoBehaviour
{
    [SerializeField] Clickable_Ui clickable_Ui = null;
     bool isActive;
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== actions
    //::::::::::::::::::::::::::::::::::::::::
    public event System.Action a_OnClick;
    //::::::::::::::::::::::::::::::::::::::::
    //======================================== loading
    //::::::::::::::::::::::::::::::::::::::::
    public void LoadingBeforeStartGame()
    {
        // Pair with LoadingBeforeEndGame, which removes the same handler; subscribing twice fires
        // a_OnClick twice per click.
        clickable_Ui.a_onClick += OnClick;
    }
    public void LoadingBeforeEndGame()
    {
        clickable_Ui.a_onClick -= OnClick;
    }
    public void SetActive(bool _bool)
    {
        this.gameObject.SetActive(_bool);
        // Reflects only changes made through this method, not activation changed elsewhere.
        isActive = _bool;
    }
    public bool ReturnIsActive()
    {
        return (isActive);
    }
    public Transform ReturnTrCollect()
    {
        return (base.transform);
    }
    public void OnClick()
    {
        if(a_OnClick!=null)
        {
            a_OnClick();
        }
    }
}

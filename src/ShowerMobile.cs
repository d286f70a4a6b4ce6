/*
 * Mobile icon view. It listens for clicks on the icon while enabled, but its lifecycle and click
 * handlers currently do nothing.
 */
using UnityEngine;

public class ShowerMobile : MonoBehaviour
{
   [Header("Icon")]
   public Clickable_Ui clickable_Ui;
  
    #region ViewLife
    private void OnEnable()
    {
        // This subscription is paired with the removal in OnDisable, so no click reaches a
        // disabled icon.
        clickable_Ui.a_onClick += OnClickIcon;
    }

    private void OnDisable()
    {
        clickable_Ui.a_onClick -= OnClickIcon;
    }

    public void LoadingBeforeStartGame()
    {
     
    }

    public void LoadingBeforeEndGame()
    {
     
    }

    //==========================================
    public void OnClickIcon()
    {

    }
   
    #endregion

}

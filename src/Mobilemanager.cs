/*
 * Forwards the view lifecycle calls for the mobile UI straight to its ShowerMobile.
 */
using UnityEngine;
public class Mobilemanager : MonoBehaviour
{
    [Header("Shower")]
    public ShowerMobile showerMobile;
  
    #region ViewLife
    public void LoadingBeforeStartGame()
    {
        showerMobile.LoadingBeforeStartGame();
     
    }
    public void LoadingBeforeEndGame()
    {
        showerMobile.LoadingBeforeEndGame();
   
    }
    #endregion
    #region Function
    #endregion



}

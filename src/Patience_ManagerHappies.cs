/*
 * Groups the angry-point and end Patience_Happies markers so that Patience can load, show and hide
 * them together. isActive holds the last value passed to SetActive.
 */
using UnityEngine;

public class Patience_ManagerHappies : MonoBehaviour
{
    [SerializeField] Patience_Happies patience_Happies_PointAngry;
    [SerializeField] Patience_Happies patience_Happies_PointEnd;

    [SerializeField] bool isActive;

    public void LoadingBeforeStartGame()
    {
        patience_Happies_PointAngry.LoadingBeforeStartGame();
        patience_Happies_PointEnd.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        patience_Happies_PointAngry.LoadingBeforeEndGame();
        patience_Happies_PointEnd.LoadingBeforeEndGame();
    }
    
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool); 
        // Hiding only deactivates this object and leaves each marker's own state as it was.
        // Showing re-enables both markers, which undoes an earlier
        // SetActiveHappyPointAngry(false).
        if (_bool)
        {
            patience_Happies_PointAngry.SetActive(_bool);
            patience_Happies_PointEnd.SetActive(_bool);
        }
        isActive = _bool;
    }
    
    public void SetActiveHappyPointAngry(bool _bool)
    {
        patience_Happies_PointAngry.SetActive(_bool);
    }
    public void SetActiveHappyPointEnd(bool _bool)
    {
        patience_Happies_PointEnd.SetActive(_bool);
    }

    public bool ReturnIsActive()
    {
        return isActive;
    }
}

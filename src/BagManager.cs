/*
 * Wraps an IconBag and counts the rewards in flight toward it, keeping the bag icon shown until
 * each one has arrived.
 */
using UnityEngine;

public class BagManager : MonoBehaviour
{
    [SerializeField]
    private IconBag iconBag;
    /// <summary>
    /// Raised by ShowForAddCurrency and lowered by ReciveShowerTarget; two shows followed by two
    /// arrivals go 1, 2, 1, 0, and the icon is hidden only on the last arrival.
    /// </summary>
    public int indexAddCurrency;

    #region Methods

    public void LoadingBeforeStartGame()
    {
        iconBag.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        iconBag.LoadingBeforeEndGame();
    }

    public Vector3 ReturnPos()
    {
        return iconBag.ReturnPos();      
    }

    public void ActiveIcon()
    {
        iconBag.Active();
    }
    public void DeActiveIcon()
    {
        iconBag.AnDeActive();
    }
    public Transform ReturnTrIconBag()
    {
        return iconBag.ReturnTransform();
    }

    public void ReciveShowerTarget()
    {
        indexAddCurrency--;
        iconBag.AnAddReward();
        // Clamping at 0 stops an extra arrival from leaving the counter negative for the next
        // round.
        if(indexAddCurrency<=0)
        {
            indexAddCurrency = 0;
            DeActiveIcon();
        }
    }

    public void ShowForAddCurrency()
    {
        ActiveIcon();
        indexAddCurrency++;
    }

    #endregion Methods

}

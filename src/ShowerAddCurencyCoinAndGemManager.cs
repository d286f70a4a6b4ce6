/*
 * Loads the coin and gem indicators and starts their show-then-hide coroutines.
 */
using UnityEngine;

public class ShowerAddCurencyCoinAndGemManager : MonoBehaviour
{
    [SerializeField] private IconShowerCoin iconShowerCoin;
    [SerializeField] private IconShowerGem iconShowerGem;
    public void LoadingBeforeStartGame()
    {
        iconShowerCoin.LoadingBeforeStartGame();
        iconShowerGem.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        iconShowerCoin.LoadingBeforeEndGame();
        iconShowerGem.LoadingBeforeEndGame();
    }
    public void ActiveShowCoin()
    {
        // The coroutine runs on this component. Calling again before it ends starts a second one,
        // so with timeDeActive 2, calls at 0 and 1.5 seconds hide the icon at 2 seconds.
        StartCoroutine(iconShowerCoin.Active());
    }
    public void ActiveShowGem()
    {
        StartCoroutine(iconShowerGem.Active());
    }
}

/*
 * Holds the two second-chance panels. One is offered while a level condition is running, and the
 * other when a level ends in a win type whose goal was not met. Each SetInformation call fills one
 * panel with its coin value and exit and proceed callbacks, then shows it.
 */
using UnityEngine;
using static Dataset_Level;
public class PanelChanceAgain : MonoBehaviour
{
    [SerializeField] private PanelChanceCountinueWhenRunCondition chanceAgainWhenRunCondition;
    [SerializeField] PanelChanceAgainWhenEndWin panelChanceAgainWhenEnd;

    
    public void LoadingBeforeStartGame()
    {
        // This container is switched on at load rather than off, leaving visibility to the two
        // child panels.
        SetActive(true);
        chanceAgainWhenRunCondition.LoadingBeforeStartGame();
        panelChanceAgainWhenEnd.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        chanceAgainWhenRunCondition.LoadingBeforeEndGame();
        panelChanceAgainWhenEnd.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public void SetInformationForRunCondition(Dataset_Level.ConditionType _conditionType, int _valueCoin, System.Action _clickExit, System.Action _clickCoin)
    {
        chanceAgainWhenRunCondition.SetInformation(_conditionType, _valueCoin, _clickExit, _clickCoin);
        // Data is set before activation, so the panel first appears with the new values.
        chanceAgainWhenRunCondition.SetActive(true);
    }

    public void SetInformationForRunEndWinButDonotCompleteGoal(Dataset_Level.WinType _winType, int _valueCoin, System.Action _clickExit, System.Action _clickCountinue)
    {
        panelChanceAgainWhenEnd.SetInformation(_winType, _valueCoin, _clickExit, _clickCountinue);
        panelChanceAgainWhenEnd.SetActive(true);
    }
}

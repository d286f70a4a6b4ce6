/*
 * Coin reward row. Its overrides only call the base, so it behaves exactly like
 * SucceededPanel_Reward.
 */
using UnityEngine;

public class SucceededPanel_Reward_Coin : SucceededPanel_Reward
{
    public override void LoadingBeforeStartGame()
    {
        base.LoadingBeforeStartGame();
    }
    public override void LoadingBeforeEndGame()
    {
        base.LoadingBeforeEndGame();
    }
    public override void SetActive(bool _bool, int _value)
    {
        base.SetActive(_bool, _value);
    }
}

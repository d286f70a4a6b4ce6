/*
 * Gem reward row. Its empty Start and Update add no behavior.
 */
using UnityEngine;

public class SucceededPanel_Reward_Gem : SucceededPanel_Reward
{
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
}

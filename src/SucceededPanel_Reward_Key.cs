/*
 * Key reward row. Its empty Start and Update add no behavior.
 */
using UnityEngine;

public class SucceededPanel_Reward_Key : SucceededPanel_Reward
{
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
}

/*
 * Tutorial whose click handling comes entirely from the base class.
 */
using UnityEngine;

public class Tutorial_06 : Tutorial
{
    public override void OnClick()
    {
        base.OnClick();
    }
}

/*
 * Tutorial whose OnClick only defers to the base Tutorial handler.
 */
using UnityEngine;

public class Tutorial_019 : Tutorial
{
    public override void OnClick()
    {
        base.OnClick();
    }
}

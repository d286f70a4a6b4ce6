/*
 * Raises a_EndTanabToIdle for any subscribers whenever EndTanabToIdle is called.
 */
using System;
using UnityEngine;

public class SpineGuard : MonoBehaviour
{
    public event Action a_EndTanabToIdle;

    public void EndTanabToIdle() {
        if(a_EndTanabToIdle != null) a_EndTanabToIdle();
    }
}

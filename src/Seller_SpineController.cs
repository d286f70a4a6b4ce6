/*
 * Exposes three methods that each raise a matching event when it has subscribers, so whatever
 * calls them can notify listeners of two throw endings and a drop.
 */
using System;
using UnityEngine;

public class Seller_SpineController : MonoBehaviour
{
    public event Action a_EndThrow1; 
    public event Action a_EndThrow2; 
    public event Action a_dropping; 

    public void EndAnThrow1() {
        if(a_EndThrow1!=null) a_EndThrow1();
    }
    
    public void EndAnThrow2() {
        if(a_EndThrow2!=null) a_EndThrow2();
    }

    public void dropping() {
        if(a_dropping!=null) a_dropping();
    }

}

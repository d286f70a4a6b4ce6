/*
 * Keeps a static reference to the last EnergySystem to run Awake, reachable through Instance.
 */
using System;
using UnityEngine;

public class EnergySystem : MonoBehaviour
{
    private static EnergySystem _refrence;
    public static EnergySystem Instance { get { return _refrence; } }

    public event Action OnRefresh;
   
    void Awake()
    {
        _refrence = this;
    }
    void Start()
    {
    }
    private string getTankEnergyName(string tankName)
    {
        // Example: "Tank1" gives "Tank1use-energy".
        return tankName + "use-energy";
    }

    


}

/*
 * Initializes the GameAnalytics SDK in Awake; Start and Update do nothing.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class GameAnalyticsHelper : MonoBehaviour
{
    void Awake()
    {
        GameAnalytics.Initialize();
    }

    void Start()
    {
        
    }

  
    void Update()
    {
        
    }
}

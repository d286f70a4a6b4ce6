/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour
{
    
    
    void Start()
    {
        
    }

    

    
    void Update()
    {
        
    }
}

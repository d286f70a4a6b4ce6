using UnityEngine;

public class Menu_Waterbattle_ActiveTime : MonoBehaviour
{
    private void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

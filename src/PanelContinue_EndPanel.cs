using UnityEngine;

public class PanelContinue_EndPanel : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

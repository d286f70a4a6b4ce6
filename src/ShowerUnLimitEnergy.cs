/*
 * Shows the unlimited-energy countdown: callers push an already formatted string into the text
 * field and toggle the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowerUnLimitEnergy : MonoBehaviour
{
    [SerializeField] private Text txt_Timer;

    public void LoadingBeforeStartGame()
    {
    }

    public void LoadingBeforeEndGame()
    {
    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public void ShowTimer(string _s_Timer)
    {
        txt_Timer.text = _s_Timer;
    }

}

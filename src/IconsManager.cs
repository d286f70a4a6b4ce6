/*
 * Toggles two icon objects. Entering the menu activates this object and the daily task icon, while
 * the power-up water icon changes only through SetActiveIconPowerUpWater.
 */
using UnityEngine;

public class IconsManager : MonoBehaviour
{
    [SerializeField] private GameObject objIconPowerUpWater;
    [SerializeField] private GameObject objIconDailyTask;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void LoadingBeforeStartMenu()
    {
        this.gameObject.SetActive(true);
        SetActiveIconDailyTask(true);
    }
    public void LoadingBeforeEndMenu()
    {

    }

    public void SetActiveIconPowerUpWater(bool _bool)
    {
        objIconPowerUpWater.SetActive(_bool);
    }

    public void SetActiveIconDailyTask(bool _bool)
    {
        objIconDailyTask.SetActive(_bool);
    }
}

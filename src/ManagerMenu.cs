/*
 * Passes the menu's start and end loading phases to the water-bottle power-up and the mobile
 * manager, and passes a tutorial index to the bottle's shower check.
 */
using UnityEngine;

public class ManagerMenu : MonoBehaviour {
    [SerializeField]
    private Menu_PowerUp_WaterBottle waterBottle;
    [SerializeField]
    private Mobilemanager mobilemanager;

    public void LoadingBeforeStartMenu() {
        waterBottle.LoadingBeforeStartMenu();
        mobilemanager.LoadingBeforeStartGame();

    }

    public void LoadingBeforeEndMenu() {
        waterBottle.LoadingBeforeEndMenu();
        mobilemanager.LoadingBeforeEndGame();
    }


    public void CheckActiveShowerIconBottle(int _indexTutorial) {
        waterBottle.CheckActiveShower(_indexTutorial);
    }
}

/*
 * Passes the start and end loading calls on to the daily task, shop and daily award managers. Both
 * phases call them in the same order: tasks, then shop, then awards.
 */
using UnityEngine;

public class Core_Managers : MonoBehaviour
{

    [SerializeField] private DailyTaskManager dailyTaskManager;
    [SerializeField] private ShopManager shopManager;
    [SerializeField] private DailyAwardManager dailyAwardManager;
   

   

    public void LoadingBeforeStartGame()
    {
        dailyTaskManager.LoadingBeforeStartGame();
       
        shopManager.LoadingBeforeStartGame();

        dailyAwardManager.LoadingBeforeStartGame();
        

        
    }

   

    public void LoadingBeforeEndGame()
    {
        dailyTaskManager.LoadingBeforeEndGame();


        shopManager.LoadingBeforeEndGame();

        dailyAwardManager.LoadingBeforeEndGame();
        
    }
}

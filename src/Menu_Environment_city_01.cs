/*
 * Overrides the start and end hooks with the same calls the base class makes, so the istgah
 * receives LoadingBeforeStartGame and LoadingBeforeEndGame just as in the base.
 */
using UnityEngine;
public class Menu_Environment_city_01 : Menu_Environment_city
{
    public override void LoadingBeforeStartGame()
    {
        LoadingBeforeStartGame_Istgah();
    }

    public override void LoadingBeforeEndGame()
    {
        LoadingBeforeEndGame_Istgah();
    }


    public override void LoadingBeforeStartGame_Istgah()
    {
        istgah.LoadingBeforeStartGame();
    }

    public override void LoadingBeforeEndGame_Istgah()
    {
        istgah.LoadingBeforeEndGame();
    }



  
}

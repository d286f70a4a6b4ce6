/*
 * Forwards start, end and level calls to the map and to two cities, and relays upgrade clicks from
 * either city to its own a_OnClickUpgrade listeners, passing on the city index and level-up data
 * unchanged.
 */
using UnityEngine;


public class Menu_Environment : MonoBehaviour
{
    [SerializeField] private Menu_Enviroment_Map map;
    [SerializeField] private Menu_Environment_city city_01;
    [SerializeField] private Menu_Environment_city city_02;
    public event System.Action<int,Dataset_LevelUp> a_OnClickUpgrade;
    private void OnEnable()
    {
        // Subscribed while enabled, so clicks are relayed only while this object is active.
        city_01.a_OnClickUpgrade += OnClickButtonUpGrade;
        city_02.a_OnClickUpgrade += OnClickButtonUpGrade;
    }

    private void OnDisable()
    {
        city_01.a_OnClickUpgrade -= OnClickButtonUpGrade;
        city_02.a_OnClickUpgrade -= OnClickButtonUpGrade;
    }
    public void LoadingBeforeStartGame()
    {
        LoadingBeforeStartGame_Map();
        city_01.LoadingBeforeStartGame();
        city_02.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame()
    {
        LoadingBeforeEndGame_Map();
        city_01.LoadingBeforeEndGame();
        city_02.LoadingBeforeEndGame();
    }

    public void SetInfoLevel(int _IndexLevel)
    {
        // Each city hands the level to its istgah, which shows the upgrade object only when the
        // level meets its requirement.
        city_01.SetInfoLevel(_IndexLevel);
        city_02.SetInfoLevel(_IndexLevel);
    }



    #region  Map

    public void LoadingBeforeStartGame_Map()
    {
        map.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame_Map()
    {
        map.LoadingBeforeEndGame();
    }
    #endregion


    public void OnClickButtonUpGrade(int _indexCity,Dataset_LevelUp _dataLevelUp)
    {
        if(a_OnClickUpgrade!=null)
        {
            a_OnClickUpgrade(_indexCity, _dataLevelUp);
        }
    }
}

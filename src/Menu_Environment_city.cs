/*
 * Relays its istgah's upgrade click as a_OnClickUpgrade, carrying this city's serialized indexCity
 * and dataset_LevelUp. Start, end and level calls pass down to the istgah through virtual hooks
 * that subclasses may override.
 */
using UnityEngine;
public class Menu_Environment_city : MonoBehaviour
{
    public Menu_Environment_city_Istghah istgah;
    [SerializeField] private int indexCity;
    [SerializeField] private Dataset_LevelUp dataset_LevelUp;
    public event System.Action<int, Dataset_LevelUp> a_OnClickUpgrade;
    private void OnEnable()
    {
        istgah.a_OnClickUpgrade += OnClickUpgrade;
    }

    private void OnDisable()
    {
        istgah.a_OnClickUpgrade -= OnClickUpgrade;
    }

    public virtual void LoadingBeforeStartGame()
    {
        LoadingBeforeStartGame_Istgah();
    }

    public virtual void LoadingBeforeEndGame()
    {
        LoadingBeforeEndGame_Istgah();
    }

    public void SetInfoLevel(int _indexLevel)
    {
        istgah.SetInfoLevel(_indexLevel);
    }

    public virtual void LoadingBeforeStartGame_Istgah()
    {
        istgah.LoadingBeforeStartGame();
    }

    public virtual void LoadingBeforeEndGame_Istgah()
    {
        istgah.LoadingBeforeEndGame();
    }

    public void OnClickUpgrade()
    {
        if(a_OnClickUpgrade!=null)
        {
            // The istgah event carries no arguments; the index and data added here identify which
            // city was clicked.
            a_OnClickUpgrade(indexCity, dataset_LevelUp);
        }
    }


}

/*
 * Registers this city with GameManager on Start and then forwards each loading phase to its
 * EnvironmentGamePlay; only the start-game phase also keeps the DataCity it receives.
 */
using UnityEngine;


public class City : MonoBehaviour
{
    [SerializeField]
    private DataCity dataCity;

    public EnvironmentGamePlay environment;
    private void Start()
    {
        GameManager.Instance.OnCityLoad(this);
    }


    #region SetSetting

    public void LoadingBeforeLoadGame()
    {
        environment.LoadingBeforeLoadGame();
    }
    public void LoadingBeforeLoadCity(DataCity _dataCity)
    {
        environment.LoadingBeforeLoadCity(_dataCity);
    }

    public void LoadingBeforeStartGame(DataCity _dataCity)
    {
        // Only this phase stores the city data on the component; LoadingBeforeLoadCity passes its
        // data straight through.
        dataCity = _dataCity;
        environment.LoadingBeforeStartGame();
    }
    public void LoadingBeforeLoadLevel(MetaLevels.SectionLevels.Level _levelData)
    {
        environment.LoadingBeforeLoadLevel(_levelData);
    }

    public void LoadingBeforeEndGame()
    {
        environment.LoadingBeforeEndGame();
    }

    #endregion
}

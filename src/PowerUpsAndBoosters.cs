/*
 * Keeps an on/off flag for each power-up and booster type, set in two steps. When
 * CheckBoostersAndPowerUp is false, LoadingBeforeLoadSceneCore turns every flag on and level
 * selection changes nothing. When it is true, the scene load turns every flag off.
 * LoadingAfterSelectLevel then turns them all back on and clears those whose types the level lists
 * as not existing. The Return methods hand out the arrays themselves, so callers read and can
 * change these same flags.
 */
using UnityEngine;

public class PowerUpsAndBoosters : MonoBehaviour
{
    [System.Serializable]
    public class DataActivePowerUp
    {
        public TypePowerUp typePowerUp;
        public bool isActive = false;
    }

    [System.Serializable]
    public class DataActiveBooster
    {
        public TypeBooster typeBooster;
        public bool isActive;

    }
    public bool CheckBoostersAndPowerUp = false;

    public DataActivePowerUp[] dataPowerUps;
    public DataActiveBooster[] dataBoosters;
    public void LoadingBeforeLoadSceneCore()
    {
        
        if(CheckBoostersAndPowerUp)
        {
            DeActiveAllBoosters();
            DeActiveAllPowerUps();
        }else
        {
            ActiveAllBoosters();
            ActiveAllPowerUps();
        }



        
    }

    /// <summary>
    /// The Check calls must follow the Active calls because they only clear flags. With power-ups
    /// A, B and C and PowerUpsDoNotExist holding B, the result is A on, B off and C on.
    /// </summary>
    public void LoadingAfterSelectLevel(MetaLevels.SectionLevels.Level _dataLevel)
    {
        if(CheckBoostersAndPowerUp)
        {
            ActiveAllBoosters();
            ActiveAllPowerUps();

            CheckExistPowerUps(_dataLevel); 
            CheckExistBoosters(_dataLevel);
        }
        
    }

    public void CheckExistPowerUps(MetaLevels.SectionLevels.Level _dataLevel)
    {
        // Every entry whose type matches any listed type is cleared, so duplicate entries of a
        // type are all turned off. An empty list leaves everything on.
        for (int i = dataPowerUps.Length - 1; i >= 0 ; i--)
        {
            for (int j = _dataLevel.PowerUpsDoNotExist.Length - 1; j >= 0; j--)
            {
                if(dataPowerUps[i].typePowerUp == _dataLevel.PowerUpsDoNotExist[j])
                {
                    dataPowerUps[i].isActive = false;
                }
                
            }
        }
    }

    public void DeActiveAllPowerUps()
    {
        for (int i = dataPowerUps.Length - 1; i >= 0; i--)
        {
            dataPowerUps[i].isActive = false;
        }
    }

    public void ActiveAllPowerUps()
    {
        for (int i = dataPowerUps.Length - 1; i >= 0; i--)
        {
            dataPowerUps[i].isActive = true;
        }
    }

    public void CheckExistBoosters(MetaLevels.SectionLevels.Level _dataLevel)
    {
        for (int i = dataBoosters.Length - 1; i >= 0; i--)
        {
            for (int j = _dataLevel.BoostersDoNotExist.Length-1 ; j >= 0; j--)
            {
                if(dataBoosters[i].typeBooster == _dataLevel.BoostersDoNotExist[j])
                {
                    dataBoosters[i].isActive = false;
                }
            }
        }

        
    }

    public void DeActiveAllBoosters()
    {
        for (int i = dataBoosters.Length - 1; i >= 0; i--)
        {
            dataBoosters[i].isActive = false;
        }
    }

    public void ActiveAllBoosters()
    {
        for (int i = dataBoosters.Length - 1; i >= 0; i--)
        {
            dataBoosters[i].isActive = true;
        }
    }

    public DataActiveBooster[] ReturnDataActiveBoosters()
    {
        return dataBoosters;
    }

    public DataActivePowerUp[] ReturnDataActivePowerUps()
    {
        return dataPowerUps;
    }

   
}

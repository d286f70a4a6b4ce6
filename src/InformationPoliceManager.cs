/*
 * Turns per-city upgrade data into runtime settings for the police car, soldiers, police station
 * and penalty. SetPoliceCarAndSoldierManager must run first, because every other path writes
 * through the four stored references. City data from the level-up dataset is read into an
 * InformationData_City struct, one upgrade value per feature that exists in the city, and
 * GetInformationCity hands its fields to each component. The booster path builds the same struct
 * but replaces the trunk, inquiry and dog check times from a second struct before handing it on.
 * Separately, LoadingBeforeLoadCity enables soldier types and assigns skins from the DataCity
 * flags.
 */
using Newtonsoft.Json;
using static LantaLin.SpecialData;
using UnityEngine;

public class InformationPoliceManager : MonoBehaviour
{
    PoliceCar policeCar;
    SoliderManager soliderManager;
    PoliceStation policeStation;
    Penalty penalty;

    /// <summary>
    /// Fields for features the city lacks stay at the struct default of 0.
    /// </summary>
    public struct InformationData_City
    {
        public int levelPoliceCar;
        public float timeCheckTrunkSoldier;
        public float timeCheckInquireSoldier;
        public float timeWakeUpGateSoldier;
        public float timeAddPatiencePoliceStation;
        public float timeCheckDog;
        public float valuePenalty;
    }

    public struct InformationSpecialData_City
    {
        public float timeCheckTrunkSoldier;
        public float timeCheckInquireSoldier;
        public float timeCheckDog;
    }

    /// <summary>
    /// Each flag is copied one to one, so a soldier type is enabled exactly when the city data
    /// marks it as existing. Skins are applied after activation.
    /// </summary>
    public void LoadingBeforeLoadCity(DataCity _dataCity)
    {
        bool _activeSoldierInquire = false;
        bool _activeSoldierCheckBackSeat = false;
        bool _activeDog = false;

        if (_dataCity.existInquireSolider)
        {
            _activeSoldierInquire = true;
        }

        if (_dataCity.existCheckTrunkSolider)
        {
            _activeSoldierCheckBackSeat = true;
        }

        if (_dataCity.existDog)
        {
            _activeDog = true;
        }

        soliderManager.SetActiveSoldiers(_activeSoldierCheckBackSeat, _activeSoldierInquire, _activeDog);
        SetSkinPoliceAndSoldiers(_dataCity);
    }

    public void LoadingBeforeStartGame_Main()
    {

    }

    /// <summary>
    /// Stores the components that every later call writes to. Calling any other method first
    /// dereferences null fields.
    /// </summary>
    public void SetPoliceCarAndSoldierManager(PoliceCar _policeCar, SoliderManager _soliderManager, PoliceStation _policeStation, Penalty _penalty)
    {
        policeCar = _policeCar;
        soliderManager = _soliderManager;
        policeStation = _policeStation;
        penalty = _penalty;
    }

    /// <summary>
    /// The enum is cast to its underlying int and used as an index into city, so enum values must
    /// line up with array order. For example, an enum whose value is 2 reads city[2].
    /// </summary>
    public void SetInformation(CityType _cityType, Dataset_LevelUp _dataLevelUp)
    {
        SetInformationCity(_dataLevelUp.city[(int)(_cityType)]);
    }

    /// <summary>
    /// For Step Booster
    /// </summary>
    /// <param name="_dataCity"></param>
    public void SetInformationSpecialInspection(Dataset_LevelUp.City _dataCity)
    {
        // Reads the same upgrade values as SetInformationCity. It then sends them through the
        // booster path, which sets the trunk, inquiry and dog check times to zero.
        InformationData_City _dataInformation = new InformationData_City();
        InformationSpecialData_City _specialInspection = new InformationSpecialData_City();

        if (_dataCity.IsExistPoliceCar)
        {
            // The car level is the upgrade value rounded down, so 2.9 gives level 2. Each index
            // field picks the current tier in that feature's Infos list.
            _dataInformation.levelPoliceCar = Mathf.FloorToInt(_dataCity.policeCar.Infos[_dataCity.indexPoliceCar].valueUpGrade);
        }

        if (_dataCity.IsExistCheckTrunk)
        {
            _dataInformation.timeCheckTrunkSoldier = _dataCity.CheckTrunkSoldier.Infos[_dataCity.indexCheckTrunk].valueUpGrade;
        }

        if (_dataCity.IsExistInquirySoldier)
        {
            _dataInformation.timeCheckInquireSoldier = _dataCity.InquirySoldier.Infos[_dataCity.indexInquirySoldier].valueUpGrade;
        }

        if (_dataCity.IsExistGateSoldier)
        {
            _dataInformation.timeWakeUpGateSoldier = _dataCity.GateSoldier.Infos[_dataCity.indexGateSoldier].valueUpGrade;
        }

        if (_dataCity.IsExistPenalty)
        {
            _dataInformation.valuePenalty = _dataCity.Penalty.Infos[_dataCity.indexPenalty].valueUpGrade;
        }

        if (_dataCity.IsExistPoliceStation)
        {
            _dataInformation.timeAddPatiencePoliceStation = _dataCity.policeStation.Infos[_dataCity.indexPoliceStation].valueUpGrade;
        }

        if (_dataCity.IsExistDog)
        {
            _dataInformation.timeCheckDog = _dataCity.dog.Infos[_dataCity.indexDog].valueUpGrade;
        }

        // These zero times are what the booster path copies over the city values.
        _specialInspection.timeCheckDog = 0;
        _specialInspection.timeCheckInquireSoldier = 0;
        _specialInspection.timeCheckTrunkSoldier = 0;

        GetInformationSpecialCity_booster(_dataInformation, _specialInspection);
    }

    public void SetInformationCity(Dataset_LevelUp.City _dataCity)
    {
        InformationData_City _dataInformation = new InformationData_City();

        if (_dataCity.IsExistPoliceCar)
        {
            _dataInformation.levelPoliceCar = Mathf.FloorToInt(_dataCity.policeCar.Infos[_dataCity.indexPoliceCar].valueUpGrade);
        }

        if (_dataCity.IsExistCheckTrunk)
        {
            _dataInformation.timeCheckTrunkSoldier = _dataCity.CheckTrunkSoldier.Infos[_dataCity.indexCheckTrunk].valueUpGrade;
        }

        if (_dataCity.IsExistInquirySoldier)
        {
            _dataInformation.timeCheckInquireSoldier = _dataCity.InquirySoldier.Infos[_dataCity.indexInquirySoldier].valueUpGrade;
        }

        if (_dataCity.IsExistGateSoldier)
        {
            _dataInformation.timeWakeUpGateSoldier = _dataCity.GateSoldier.Infos[_dataCity.indexGateSoldier].valueUpGrade;
        }

        if (_dataCity.IsExistPenalty)
        {
            _dataInformation.valuePenalty = _dataCity.Penalty.Infos[_dataCity.indexPenalty].valueUpGrade;
        }

        if (_dataCity.IsExistPoliceStation)
        {
            _dataInformation.timeAddPatiencePoliceStation = _dataCity.policeStation.Infos[_dataCity.indexPoliceStation].valueUpGrade;
        }

        if (_dataCity.IsExistDog)
        {
            _dataInformation.timeCheckDog = _dataCity.dog.Infos[_dataCity.indexDog].valueUpGrade;
        }

        GetInformationCity(_dataInformation);
    }

    /// <summary>
    /// Distributes one struct to all four components. Soldiers receive the whole struct and take
    /// their own fields from it.
    /// </summary>
    public void GetInformationCity(InformationData_City _infoCity)
    {
        policeCar.SetInformation(_infoCity.levelPoliceCar);
        soliderManager.SetInformationSolidersInCity(_infoCity);
        policeStation.SetInformation(_infoCity.timeAddPatiencePoliceStation);
        penalty.SetInformation(_infoCity.valuePenalty);
    }

    public void GetInformationSpecialCity_booster(InformationData_City _infoCity, InformationSpecialData_City _specialInformation)
    {
        policeCar.SetInformation(_infoCity.levelPoliceCar);

        // The struct is passed by value, so these overwrites affect only what is sent to the
        // soldiers here, not the caller's copy.
        _infoCity.timeCheckTrunkSoldier = _specialInformation.timeCheckTrunkSoldier;
        _infoCity.timeCheckInquireSoldier = _specialInformation.timeCheckInquireSoldier;
        _infoCity.timeCheckDog = _specialInformation.timeCheckDog;

        soliderManager.SetInformationSolidersInCity(_infoCity);
        policeStation.SetInformation(_infoCity.timeAddPatiencePoliceStation);
        penalty.SetInformation(_infoCity.valuePenalty);
    }

    /// <summary>
    /// Only skins for units that exist in the city are set. The other fields keep the data object's
    /// defaults.
    /// </summary>
    public void SetSkinPoliceAndSoldiers(DataCity _dataCity)
    {
        SoliderManager.DataSkinPoliceAndSoldiers data = new SoliderManager.DataSkinPoliceAndSoldiers();

        if (_dataCity.existPoliceMan)
        {
            data.skinPoliceMan = _dataCity.spine_policeMan;
        }

        if (_dataCity.existGuardSolider)
        {
            // The gate soldier skin is also skipped when null, so a missing asset leaves that
            // field unset.
            if (_dataCity.spine_GateSoldier != null)
            {
                data.skinGateSoldier = _dataCity.spine_GateSoldier;
            }
        }

        if (_dataCity.existCheckTrunkSolider)
        {
            data.skinCheckTrunkSoldier = _dataCity.spine_chekTrunkAndBackSeat;
        }

        if (_dataCity.existInquireSolider)
        {
            data.skinInquireSoldier = _dataCity.spine_inquire;
        }

        if (_dataCity.existDog)
        {
            data.skinDog = _dataCity.spine_Dog;
            // A dog always brings its keeper's skin along with it.
            data.skinSoldierKeeperDog = _dataCity.spine_SoldiderKeeperDog;
        }

        soliderManager.SetSkinPoliceManAndSoldiers(data);
    }
}

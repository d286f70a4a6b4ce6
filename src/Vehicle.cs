/*
 * A vehicle root that passes lifecycle calls and data on to its body, wheels and robot-scan views,
 * and keeps the plate fields from the vehicle data. SetData stores the data and sprite set and
 * hands them to the parts through SetInformation. It then hides the scan view, so a newly assigned
 * vehicle starts unscanned. Movement goes to the wheels, and selection calls go to the scan view.
 */
using UnityEngine;
public class Vehicle : MonoBehaviour
{
    [SerializeField] private Body_Vehicle body_Vehicle;
    [SerializeField] private Wheels_Vehicle wheels_Vehicle;
    [SerializeField] private VehicleScanByRobbat vehicleScanByRobbat;
    public Dataset_Vehicle data;
    private DataSpriteVehicle dataSprite;
    private int firstPlaque;
    private WordType wordType;
    private int lastPlaque;
    private int code;

    public void LoadingBeforeStartGame()
    {
        vehicleScanByRobbat.LoadingBeforeStartGame();
        body_Vehicle.LoadingBeforeStartGame();
        wheels_Vehicle.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        vehicleScanByRobbat.LoadingBeforeEndGame();
        body_Vehicle.LoadingBeforeEndGame();
        wheels_Vehicle.LoadingBeforeEndGame();
    }
    public void SetData(Dataset_Vehicle _data, DataSpriteVehicle _dataSprite)
    {
        data = _data;
        dataSprite = _dataSprite;
        SetInformation(data, dataSprite);
        SetActiveScanBYRobbat(false);
    }
    public void SetInformation(Dataset_Vehicle _vehicleData, DataSpriteVehicle _dataSprite)
    {
        body_Vehicle.SetInformation(_dataSprite, _vehicleData);
        wheels_Vehicle.SetInformation(_dataSprite);
        vehicleScanByRobbat.SetInformation(_vehicleData, _dataSprite);
        // The plate values are copied into fields when the data is assigned.
        firstPlaque = _vehicleData.FirstPlaque;
        wordType = _vehicleData.wordType;
        lastPlaque = _vehicleData.LastPlaque;
        code = _vehicleData.plaqueCode;
    }
    public void SelectUnit()
    {
        vehicleScanByRobbat.SelectUnit();
    }
    public void DonotSelect()
    {
        vehicleScanByRobbat.DontSelect();
    }
    public void SetInformationMove(float _firstPos, float _targetPos, float _deltaTime)
    {
        wheels_Vehicle.SetInformationPos(_firstPos, _targetPos, _deltaTime);
    }
    public void SetActiveScanBYRobbat(bool _bool)
    {
        vehicleScanByRobbat.SetActive(_bool);
    }
    public Dataset_Vehicle ReturnData()
    {
        return data;
    }
    public DataSpriteVehicle ReturnDataSprite()
    {
        return dataSprite;
    }
}

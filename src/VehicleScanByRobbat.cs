/*
 * Draws the vehicle for the robot scan, using the same sprites and body color as the main vehicle,
 * with a frame shown around it. SetActive toggles the object, resets the sorting order through
 * LayerSetting and passes the flag on to the frame. Starting a game always hides it.
 */
using TMPro;
using UnityEngine;
using static AchivmentsData;

public class VehicleScanByRobbat : MonoBehaviour
{
    [SerializeField] private SpriteRenderer srBody_color;
    [SerializeField] private SpriteRenderer srBody_main;
    [SerializeField] private SpriteRenderer srWheels;
    [SerializeField] private SpriteRenderer srBackWheels;
    [SerializeField] private LayerSetting layerSetting;
    [Header("Frame")]
    [SerializeField] private ScanRobotObvirex_Frame frame;

    public void LoadingBeforeStartGame()
    {
        frame.LoadingBeforeStartGame();
        SetActive(false);
    }
    public void LoadingBeforeEndGame()
    {
        frame.LoadingBeforeEndGame();
    }
    public void SetInformation(Dataset_Vehicle _vehicleData, DataSpriteVehicle _dataSprite)
    {
        srBody_color.sprite = _dataSprite.body_color;
        srBody_color.color = _vehicleData.color.color;
        srBody_main.sprite = _dataSprite.body_main;
        srWheels.sprite = _dataSprite.wheels;
        srBackWheels.sprite = _dataSprite.body_Back;
    }
    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
        // The sorting order and the frame are updated when hiding as well as when showing.
        layerSetting.SetFirstOrderLayer();
        frame.SetInfo(_bool);
    }
    public void SelectUnit()
    {
        frame.SelectUnit();
    }
    public void DontSelect()
    {
        frame.DeActive();
    }
}

/*
 * Holds a vehicle's wheel sprite and passes movement and sprite data to the wheel parent manager.
 * The sprite is emptied at game start until SetInformation assigns one. SetInformation also moves
 * the wheel transform back to its parent's origin.
 */
using UnityEngine;

public class Wheels_Vehicle : MonoBehaviour
{
    [SerializeField] private ManagerParentSingleWheels managerParentSingleWheels;
    [SerializeField] private SpriteRenderer srWheels;
    [SerializeField] private Transform tr;

    public void LoadingBeforeStartGame()
    {
        managerParentSingleWheels.LoadingBeforeStartGame();
        EmptySprite();
    }
    public void LoadingBeforeEndGame()
    {
        managerParentSingleWheels.LoadingBeforeEndGame();
    }
    public void SetInformationPos(float _firstPos, float _targetPos, float _deltaTime)
    {
        managerParentSingleWheels.SetInformationMove(_firstPos, _targetPos, _deltaTime);
    }
    public void SetInformation(DataSpriteVehicle _dataSprite)
    {
        srWheels.sprite = _dataSprite.wheels;
        tr.localPosition = Vector3.zero;
        managerParentSingleWheels.SetInformationSprite(_dataSprite);
    }
    public void EmptySprite()
    {
        srWheels.sprite = null;
    }
}

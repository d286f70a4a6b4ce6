/*
 * Passes every wheel call to the front and back wheels alike: the loading hooks, one move span for
 * rotation, and the shared ring sprite. Only the ring position differs between the front and back
 * wheels.
 */
using UnityEngine;

public class ManagerParentSingleWheels : MonoBehaviour
{
    [SerializeField] private ParentSingleWheel frontWheel;
    [SerializeField] private ParentSingleWheel backWheel;

    public void LoadingBeforeStartGame()
    {
        frontWheel.LoadingBeforeStartGame();
        backWheel.LoadingBeforeStartGame();
    }
    public void LoadingBeforeEndGame()
    {
        frontWheel.LoadingBeforeEndGame();
        backWheel.LoadingBeforeEndGame();
    }
    public void SetInformationMove(float _firstPos, float _targetPos, float _deltaTime)
    {
        // Both wheels get identical values, so they turn in step.
        frontWheel.SetInformationRotate(_firstPos, _targetPos, _deltaTime);
        backWheel.SetInformationRotate(_firstPos, _targetPos, _deltaTime);
    }
    public void SetInformationSprite(DataSpriteVehicle _dataSprite)
    {
        frontWheel.SetInformationSprite(_dataSprite.ring, _dataSprite.posFrontRing);
        backWheel.SetInformationSprite(_dataSprite.ring, _dataSprite.posBackRing);
    }
}

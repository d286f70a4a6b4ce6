using UnityEngine;

/// <summary>
/// This is design for Deron shower to activing go and set information about every Deron
/// </summary>
public class Obvirex_Shower : MonoBehaviour {
    [SerializeField]
    private GameObject blackPage;
    [Header("Light")]
    [SerializeField]
    private ObvirexRobot_ShowLight light;

    [Header("Move")]
    [SerializeField]
    private Move move;
    [SerializeField]
    private float timeMove_Active;
    [SerializeField]
    private float timeMove_DeActive;
    [SerializeField]
    private Vector3 firstPos;
    [SerializeField]
    private Vector3 targetPos;
    [SerializeField]
    private Vector3 Offset;

    private Unit unit;
    public bool isActive;
    /// <summary>
    /// for every level it active and set the first information
    /// </summary>
    public void LoadingBeforeStartGame() {
        light.LoadingBeforeStartGame();
        transform.position = firstPos;
        SetActiveBlackPage(false);
    }

    public void LoadingBeforeEndGame() {
        light.LoadingBeforeEndGame();
    }

    public void SetActiveBlackPage(bool _bool) {
        blackPage.SetActive(_bool);
    }

    /// <summary>
    /// it is use to activ or deactive this game object
    /// </summary>
    /// <param name="_bool"></param>
    public void SetActive(bool _bool) {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }

    /// <summary>
    /// by this func shower active deron so
    /// 1- SetActive(true)
    /// 2- by auto move move the obvirex to the unit
    /// 3- when it arrives the light is activated
    /// </summary>
    /// <param name="_unit"></param>
    public void ActiveObvirex(Unit _unit) {
        unit = _unit;

        SetActive(true);
        Vector3 iPos = new Vector3(_unit.ReturnPos().x + Offset.x, firstPos.y, firstPos.z);
        Vector3 tPos = new Vector3(_unit.ReturnPos().x + Offset.x, targetPos.y, targetPos.z);
        Go(iPos, tPos);
    }

    public void DeActiveDeron() {
        Vector3 iPos = new Vector3(unit.ReturnPos().x + Offset.x, targetPos.y, targetPos.z);
        Vector3 tPos = new Vector3(unit.ReturnPos().x + Offset.x, firstPos.y, firstPos.z);
        Left(iPos, tPos);
        SetActiveLight(false);

        isActive = false;
    }

    /// <summary>
    /// This is shower auto move go to target
    /// and when it reach to target it call ArriveTarget
    /// </summary>
    /// <param name="_firstPos"></param>
    /// <param name="_targetPos"></param>
    public void Go(Vector3 _firstPos, Vector3 _targetPos) {
        move.SetInformationForAutoMoveByLerp(_firstPos, _targetPos, timeMove_Active, ArriveTarget);
        move.SetPermissionAutoMoveByLerp(true);
    }

    public void Left(Vector3 _firstPos, Vector3 _targetPos) {
        move.SetInformationForAutoMoveByLerp(_firstPos, _targetPos, timeMove_DeActive, () => { });
        move.SetPermissionAutoMoveByLerp(true);
    }

    /// <summary>
    /// when it arrive to target it actitve light animation
    /// </summary>
    public void ArriveTarget() {
        SetActiveLight(true);
    }

    /// <summary>
    /// it set active the line animation and it set the length line info for the unit that user
    /// select
    /// </summary>
    /// <param name="_bool"></param>
    public void SetActiveLight(bool _bool) {
        light.SetActive(_bool);
        if (_bool) {
            SetLengthLight();
        }
    }
    public void SetLengthLight() {
            light.SetLengthLight(unit.ReturnIndexPlace());
    }

    /// <summary>
    /// return position for load current lavel
    /// </summary>
    /// <returns></returns>
    public Vector3 PosLoading() {
        return unit.ReturnPos() + Offset;
    }

    public bool ReturnIsActive() {
        return isActive;
    }
}

/*
 * Shows the one power-up that fits a level's win type, extra time for Time and extra unit for
 * UnitPass, and handles its click through powerUpManager. SetInformation must run before a click,
 * because it stores the win type that OnClickPowerUp branches on and the callback it raises. Click
 * handlers on both power-ups are attached only while this object is enabled.
 */
using UnityEngine;

public class PowerUps_InPanelChanceAgain : MonoBehaviour {
    public PowerUpManager powerUpManager;
    public GameObject obj_extraTime;
    public ExtraTime_PowerUp extraTime;
    public GameObject obj_extraUnit;
    public ExtraUnit_PowerUp extraUnit;
    Dataset_Level.WinType winType;
    CurrencyManager.CurrencyName currencyName;
    public event System.Action a_OnClick;

    private void OnEnable () {
        extraTime.a_OnClick += OnClickPowerUp;
        extraUnit.a_OnClick += OnClickPowerUp;
    }
    private void OnDisable () {
        extraTime.a_OnClick -= OnClickPowerUp;
        extraUnit.a_OnClick -= OnClickPowerUp;
    }

    public void LoadingBeforeStartGame () {
        // Both power-up objects are hidden and the whole group is switched off until
        // SetInformation picks one.
        DeactiveAllPowerUps ();
        extraUnit.LoadingBeforeStartGame ();
        extraTime.LoadingBeforeStartGame ();
        SetActive (false);
    }
    public void LoadingBeforeEndGame () {
    }
    public void DeactiveAllPowerUps () {
        SetActiveObjExtraTime (false);
        SetActiveObjExtraUnit (false);
    }


    public void SetActive (bool _bool) {
        gameObject.SetActive (_bool);
    }

    public void OnClickPowerUp () {
        // The count is read before the manager's click call, so succeeded records whether a
        // power-up was on hand at the moment of the click. The manager call itself runs either
        // way.
        bool succeeded = false;
        if (winType == Dataset_Level.WinType.Time) {
            if (powerUpManager.IsExistCountExtraTime ()) {
                succeeded = true;
            }
            powerUpManager.OnClickExtraTime ();
        } else if (winType == Dataset_Level.WinType.UnitPass) {
            if (powerUpManager.IsExistCountExtraUnit ()) {
                succeeded = true;
            }
            powerUpManager.OnClickExtraUnit ();
        }
        // For a win type other than Time or UnitPass, neither branch runs and a_OnClick is not
        // raised.
        if (succeeded & a_OnClick != null) {
            a_OnClick ();
        }

    }
    public void SetInformation (Dataset_Level.WinType _winType, System.Action _a_OnClickPowerUp) {
        winType = _winType;
        // Hiding both first means a win type other than Time or UnitPass shows neither object.
        DeactiveAllPowerUps ();
        if (_winType == Dataset_Level.WinType.Time) {
            SetActiveObjExtraTime (true);
            currencyName = extraTime.ReturnCurrencyName ();

        } else if (_winType == Dataset_Level.WinType.UnitPass) {
            currencyName = extraUnit.ReturnCurrencyName ();
            SetActiveObjExtraUnit (true);
        }
        // Plain assignment replaces every earlier subscriber, so only the latest caller's callback
        // is raised.
        a_OnClick = _a_OnClickPowerUp;
        SetActive (true);

    }
    public void SetActiveObjExtraTime (bool _bool) {
        obj_extraTime.SetActive (_bool);
    }
    public void SetActiveObjExtraUnit (bool _bool) {
        obj_extraUnit.SetActive (_bool);
    }




}

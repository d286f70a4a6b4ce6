/*
 * Button for a power-up that judges one Point. A click is forwarded through a_OnClick unless the
 * info popup is open. DoStudyCheckPoint sorts the Point stored by SetInformation into exactly one
 * of three events.
 */
using System;
using UnityEngine;

public class CarCardMatching_PoweUp : MonoBehaviour {
    #region Variable
    [SerializeField]
    private Clickable_Ui button;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    private Point checkPoint;

    private bool isActive;

    public event Action a_OnClick;
    public event Action<Point> a_pointIsTroubled;
    public event Action<Point> a_pointIsConfirmation;
    public event Action<Point> a_pointIsRedSituation;
    #endregion

    #region Core
    void OnEnable() {
        button.a_onClick += OnClick;
    }

    private void OnDisable() {
        button.a_onClick -= OnClick;
    }

    public void LoadingBeforeStartGame() {
        showerInfo.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame() {
        showerInfo.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool) {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }

    public void SetInformation(Point _point) {
        checkPoint = _point;
    }

    /// <summary>
    /// Clicks are ignored while showerInfo is showing, so the info popup must be closed before the
    /// power-up can fire.
    /// </summary>
    public void OnClick() {
        if (!showerInfo.ReturnIsActive()) {
            if (a_OnClick != null) {
                a_OnClick();
            }
        }
    }

    /// <summary>
    /// Needs SetInformation first. A red situation outranks corruption, so a Point with both raises
    /// only a_pointIsRedSituation. A Point with neither raises a_pointIsConfirmation.
    /// </summary>
    public void DoStudyCheckPoint() {
        if (checkPoint.ReturnRedSituation()) {
            if (a_pointIsRedSituation != null) {
                a_pointIsRedSituation(checkPoint);
            }
        }
        else if (checkPoint.ReturnIsCorrupted()) {
            if (a_pointIsTroubled != null) {
                a_pointIsTroubled(checkPoint);
            }
        }
        else {
            if (a_pointIsConfirmation != null) {
                a_pointIsConfirmation(checkPoint);
            }
        }

    }
    #endregion
}

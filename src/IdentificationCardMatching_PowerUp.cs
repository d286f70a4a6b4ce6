/*
 * Button for the ID-card matching power-up. A click, ignored while the info popup is open, plays a
 * sound and raises a_OnClick. The separate DoStudyCheckPoint coroutine waits the delay set by
 * SetInformation and then reports the stored Point as red, troubled or confirmed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IdentificationCardMatching_PowerUp : MonoBehaviour {
    [SerializeField]
    private Clickable_Ui button;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    /// <summary>
    /// Seconds, in scaled game time, that DoStudyCheckPoint waits before judging the Point.
    /// </summary>
    private float timeDelay;

    private bool isActive;

    [Header("sound")]
    public LantaLin.SpecialData.Sound.Sfx sfxClick;

    private Point checkPoint;

    public event Action a_OnClick;
    public event Action<Point> a_pointIsTroubled;
    public event Action<Point> a_pointIsConfirmation;
    public event Action<Point> a_pointIsRedSituation;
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

    /// <summary>
    /// timeDelay is read when the coroutine starts but checkPoint only after the wait, so replacing
    /// the Point mid-wait changes which Point gets judged.
    /// </summary>
    public void SetInformation(Point _point, float _timeDelay) {
        checkPoint = _point;
        timeDelay = _timeDelay;
    }

    public void OnClick() {
        if (!showerInfo.ReturnIsActive()) {
            Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfxClick);
            if (a_OnClick != null) {
                a_OnClick();
            }
        }
    }

    /// <summary>
    /// Must be run through StartCoroutine. A red situation is checked before corruption, so a Point
    /// with both raises only a_pointIsRedSituation.
    /// </summary>
    public IEnumerator DoStudyCheckPoint() {
        yield return new WaitForSeconds(timeDelay);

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
}

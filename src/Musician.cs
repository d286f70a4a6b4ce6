/*
 * Button for the musician power-up. A click, when the info popup is closed and no use is running,
 * reports the patience-stop time through a_OnClickUp. Use is a coroutine that plays the sound and
 * blocks further clicks for that time plus a small margin. The two ObvirexRobot methods hide the
 * button and later restore its earlier visibility.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Musician : MonoBehaviour {
    [SerializeField]
    private MusicianPerson musicianPerson;
    [SerializeField]
    private Clickable_Ui clickable_Ui;

    [Header("ShowerInfo")]
    public ShowerInfoByClick showerInfo;

    [Header("get After Level Data")]
    public float timeStopPatience_PowerUp;

    [Header("Musician")]
    public LantaLin.SpecialData.Sound.Sfx sfx;
    private bool isActive;
    private bool isUse;

    public event Action<float> a_OnClickUp;

    private void OnEnable() {
        if (clickable_Ui != null) {
            clickable_Ui.a_onClick += OnClickUp;
        }
    }

    private void OnDisable() {
        if (clickable_Ui != null) {
            clickable_Ui.a_onClick -= OnClickUp;
        }
    }

    public void LoadingBeforeStartGame() {
        // Clears the in-use lock, so a level starts with the button usable even if an earlier Use
        // coroutine stopped before it reset isUse.
        isUse = false;
        showerInfo.LoadingBeforeStartGame();
    }

    public void LoadingBeforeEndGame() {
        showerInfo.LoadingBeforeEndGame();
    }

    public void SetActive(bool _bool) {
        gameObject.SetActive(_bool);
        isActive = _bool;
    }

    public void OnClickDown() {

    }

    public void OnClickUp() {
        if (!showerInfo.ReturnIsActive()) {

            if (isUse) {
                return;
            }

            if (a_OnClickUp != null) {
                a_OnClickUp(timeStopPatience_PowerUp);
            }

        }
    }

    public IEnumerator Use() {

        Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfx);

        isUse = true;
        // The lock outlasts the effect by 0.1 s, so 5 s of stopped patience blocks clicks for 5.1
        // s.
        float waitTime = timeStopPatience_PowerUp + 0.1f;
        yield return new WaitForSeconds(waitTime);
        isUse = false;

    }

    public void SetInformation(float _TimeStopPatience) {
        timeStopPatience_PowerUp = _TimeStopPatience;
    }

    /// <summary>
    /// Remembers whether the button was visible before hiding it; SelectedUnit_ObvirexRobot
    /// restores that visibility.
    /// </summary>
    public void OnClickObvirexRobot() {
        isActive = false;
        if (gameObject.activeSelf) {
            isActive = true;
        }
        gameObject.SetActive(false);
    }

    public void SelectedUnit_ObvirexRobot() {
        gameObject.SetActive(isActive);
    }
}

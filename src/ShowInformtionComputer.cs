/*
 * Shows either a description popup or an icon on a computer screen, depending on isIcon. Showing a
 * popup freezes game time with Time.timeScale 0. Releasing any mouse button then hides the popup,
 * restores time, and raises a_closedPage and then a_Click. Showing an icon plays the click sound
 * and leaves time running. isActive remembers the last state set. Hiding resets time and raises
 * a_closedPage only if the object was shown before. CorrectDiagnosisRedSituation puts a tick on an
 * icon and disables its clicking.
 */
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;
using System;
using static LantaLin.SpecialData.Sound;
public class ShowInformtionComputer : MonoBehaviour
{

    public event Action a_closedPage;
    public event Action a_Click;
    [SerializeField]
    private Text txtShowDescription;
    [SerializeField]
    private Clickable_Ui clickable_Ui;
    private string textDescription;
    public bool isIcon = false;
    public GameObject objTick;
    public Sfx sfx_Click;

    private bool isActive = false;

    private void Update()
    {
        if (isIcon == false && gameObject.activeSelf == true)
        {
            // GetMouseButtonUp is true only on the frame the button is released, so a click
            // anywhere closes the popup.
            if (Input.GetMouseButtonUp(0) == true)
            {
                SetActive(false);
                a_Click?.Invoke();
            }
        }

    }

    public void LoadingBeforeStartGame()
    {
        SetActiveObjTick(false);
        SetActive(false);
        SetEnableClickable(true);
    }

    public void LoadingBeforeEndGame()
    {

    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
        if (_bool == true)
        {
            if (isIcon == false)
            {
                Time.timeScale = 0f;
            }
            else
            {
                PlaySfx();
            }
        }
        else
        {
            // This guard stops a hide while nothing is shown, such as the one in
            // LoadingBeforeStartGame, from resetting timeScale or raising a_closedPage.
            if (isActive == true)
            {
                Time.timeScale = 1f;
                a_closedPage?.Invoke();
            }
        }
        // isActive is set last so that the branch above still sees the previous state.
        isActive = _bool;
    }

    public void ShowDescription(string _text)
    {
        textDescription = null;
        textDescription = _text;
        txtShowDescription.text = PersianLang.Instance.GetLines(textDescription);
        SetActive(true);
    }

    public void CorrectDiagnosisRedSituation()
    {
        if (isIcon == true)
        {
            SetActiveObjTick(true);
            SetEnableClickable(false);
        }
    }

    public void SetActiveObjTick(bool _bool)
    {
        // objTick and clickable_Ui may be unassigned, and the null checks let such objects make
        // the same calls safely.
        if (objTick != null)
        {
            objTick.SetActive(_bool);
        }
    }

    public void SetEnableClickable(bool _bool)
    {
        if (clickable_Ui != null)
        {
            clickable_Ui.enabled = _bool;
        }
    }

    public void PlaySfx()
    {
        Dalsaza.Client.Sound.SoundController.Instance.Play((int)sfx_Click);
    }
}

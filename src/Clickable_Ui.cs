/*
 * Turns calls to OnClick, OnClickDown and OnClickUp into C# events, and plays the chosen sound
 * effect on click and on release when playSound is set and a SoundController exists. The
 * donotClick flag blocks only OnClick, so press and release still fire.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Dalsaza.Client.Sound;

public class Clickable_Ui : MonoBehaviour
{
	public bool playSound = true;
    public LantaLin.SpecialData.Sound.Sfx sfx = LantaLin.SpecialData.Sound.Sfx.ClickButton;

    public event System.Action a_onClick;

    public event System.Action a_onClick_Down;

    public event System.Action a_onClick_Up;


    public System.Action a_onClick_Tutorial;

    public bool donotClick;

    void OnEnable()
    {
       
    }

    public void OnClick()
    {
        if (donotClick)
            return;

        if(playSound && SoundController.Instance != null)
            SoundController.Instance.Play((int)sfx);

        if(a_onClick!=null)
            a_onClick();

        // The tutorial callback is a plain delegate field rather than an event, so other code can
        // assign or clear it directly; it runs after a_onClick.
        if (a_onClick_Tutorial != null)
            a_onClick_Tutorial();
    }
    public void OnClickDown()
    {
        if(a_onClick_Down!=null)
            a_onClick_Down();
    }

    public void OnClickUp()
    {
        if (playSound && SoundController.Instance != null)
            SoundController.Instance.Play((int)sfx);

        if (a_onClick_Up != null)
            a_onClick_Up();
    }

    public void SetActive(bool _bool)
    {
        gameObject.SetActive(_bool);
    }

    public void SetDonotClick(bool _bool)
    {
        donotClick = _bool;
    }
}

/*
 * On/off sound toggle that stores its state in PlayerPrefs and applies it to a SoundController
 * mixer category. Each click flips the stored flag. CheckOnSound then mutes or unmutes the
 * category with valueMute or valueUnMute and swaps the on and off icons. Setting_Music,
 * Setting_Sfx and Setting_Dialog add nothing to the base.
 */
using static LantaLin.SpecialData.Sound;
using UnityEngine;
using UnityEngine.UI;
using Dalsaza.Client.Sound;

public class Setting_Music : Setting_Sound
{

}
public class Setting_Sfx : Setting_Sound
{

}
public class Setting_Dialog : Setting_Sound
{

}

public class Setting_Sound : MonoBehaviour
{
    public string name;
    public Clickable_Ui clickable_Ui;
    public GameObject onSound;
    public GameObject offSound;
    public Category categorySound;
    public int valueMute;
    public int valueUnMute;
    private void OnEnable() {
        clickable_Ui.a_onClick += OnClick;
    }

    private void OnDisable() {
        clickable_Ui.a_onClick -= OnClick;
    }

    public void LoadingBeforeStartGame()
    {
        CheckOnSound();
    }
    public void LoadingBeforeEndGame()
    {
        
    }

    /// <summary>
    /// The flag is stored under "OnSoundGame" plus name, so toggles with the same name share one
    /// setting. A missing key counts as on, and any stored value other than 1 counts as off.
    /// </summary>
    public bool on {
        get
        {
            if(PlayerPrefs.GetInt("OnSoundGame" + name , 1) != 1)
            {
                return false;
            }
            return true;

            
        }
        set{
            if(value)
            {
                PlayerPrefs.SetInt("OnSoundGame" + name , 1);
            }else
            {
                PlayerPrefs.SetInt("OnSoundGame" + name , 0);
            }
        }
    }

    
    public void OnClick()
    {
        on = !on;
        CheckOnSound();

    }

    public void CheckOnSound()
    {
        if(on)
        {
            SoundController.Instance.UnMuteCategoryMixer(categorySound, valueUnMute);

            SetActiveOffSound(false);
            SetActiveOnSound(true);
        }else{
            SoundController.Instance.MuteCategoryMixer(categorySound, valueMute);
            
            SetActiveOffSound(true);
            SetActiveOnSound(false);
        }
    }

    public void SetActiveOnSound(bool _bool)
    {
        onSound.SetActive(_bool);
    }

    public void SetActiveOffSound(bool _bool)
    {
        offSound.SetActive(_bool);
    }
    
}

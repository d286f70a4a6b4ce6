/*
 * Background music player reached through a static Instance, with a separate source for click
 * sounds. Play and Stop do not change the volume at once. They set a start value, a target and a
 * duration, and Update moves the volume toward the target each frame. When a fade to zero
 * completes, Update stops the source.
 */
using UnityEngine;

public class MainMusic : MonoBehaviour 
{
    private static MainMusic _refrence;
    public static MainMusic Instance { 
        get
        {
            
            return _refrence;
        }
    }

    public AudioSource MyAudioSource;
    public AudioSource ClickAudioSource;
    public float MaxVolume;
    public float FadeTime;
    
    private bool isLerping = false;
    private float target = 0;
    private float startValue;
    private float elapsed = 0;
    private float progress = 0;
    private float duration = 0;

    

    private void Awake() {
        _refrence = this;

        // Starting silent and stopped means the first Play fades in from zero instead of jumping
        // to MaxVolume.
        MyAudioSource.volume = 0;
        MyAudioSource.Stop();
    }
    
    public void Click() {
        ClickAudioSource.Play();
    }

    public bool IsPlaying
    {
        get
        {
            return MyAudioSource.isPlaying;
        }
    }

    public void Mute()
    {
        MyAudioSource.mute = true;
    }
    public void UnMute()
    {
        MyAudioSource.mute = false;
    }
    
    public void Play() {
        if (!MyAudioSource.isPlaying) {
            MyAudioSource.mute = false;
            MyAudioSource.Play();
        }

        // Fading from the current volume lets Play take over a fade-out midway. With volume 0.5,
        // MaxVolume 1 and FadeTime 2, one second later progress is 0.5 and the volume is 0.75.
        startValue = MyAudioSource.volume;
        target = MaxVolume;

        elapsed = 0;
        duration = FadeTime;

        isLerping = true;
    }

    public void Stop() {
        // A source that is not playing is left alone, and no fade starts.
        if (!MyAudioSource.isPlaying)
            return;

        startValue = MyAudioSource.volume;
        target = 0;

        elapsed = 0;
        duration = FadeTime;

        isLerping = true;
    }

    private void Update() {
        if (isLerping)
        {
            elapsed += Time.deltaTime;
            // With FadeTime 0, progress becomes infinite once any time has passed, and the volume
            // jumps straight to the target.
            progress = elapsed / duration;

            if (progress >= 1f)
            {
                MyAudioSource.volume = target;

                if (target == 0)
                    MyAudioSource.Stop();

                return;
            }

            MyAudioSource.volume = Mathf.Lerp(startValue, target, progress);
        }
    }
} 

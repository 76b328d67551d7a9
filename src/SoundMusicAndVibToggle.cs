/*
 * Controls audio and vibration. It sets source volumes from the saved 0–100 slider values and
 * toggles music, effects and vibration together with their cross signs and slider locks. It plays
 * each effect only when effects are on and switches the background track's pitch between menu and
 * gameplay. Each toggle flips its saved flag only after a 0.1 s delay, so code that reads the flag
 * in that window sees the old value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SoundMusicAndVibToggle : MonoBehaviour
{
    public UniversalScript US;

    /// <summary>
    /// Click, coin and fuel clips go through soundCanChange and the explosion clips through
    /// soundCantChange; both sources get the effects volume.
    /// </summary>
    [SerializeField]
    AudioClip clickSound = null, obstacleExploding = null
        , carAndObstacleExploding = null, coinCollected = null, fuelFull = null;
    [SerializeField]
    AudioSource bgAudio = null, soundCanChange = null, soundCantChange = null;
    [SerializeField]
    GameObject[] musicCrossSign = null;
    [SerializeField]
    GameObject[] sfxCrossSign = null;
    [SerializeField]
    GameObject[] vibrationCrossSign = null;
    [SerializeField]
    Slider[] musicSlider = null, sfxSlider = null, vibrationSlider = null;

    private void OnEnable()
    {

        // Volumes are applied at once; menu music starts one second after enable.
        Invoke("PlayMainMenuSound", 1);
        SetVolumesAccordingly();
    }
    public void SetVolumesAccordingly()
    {
        // Slider values are divided by 100, so a saved value of 50 gives a volume of 0.5.
        bgAudio.volume = US.svg.musicSliderValue / 100f;
        soundCanChange.volume = US.svg.sfxSliderValue / 100f;
        soundCantChange.volume = US.svg.sfxSliderValue / 100f;
    }
    /// <summary>
    /// Branches on the current flag. When the flag is on it shows the crosses, locks the sliders
    /// and pauses the track; when it is off it does the reverse. The flag changes only after the
    /// coroutine's 0.1 s wait, so a second press inside that window takes the same branch again.
    /// </summary>
    public void Toggle_Music()
    {
        if (US.svg.musicIsOn)
        {
            foreach (GameObject a in musicCrossSign)
            {
                a.SetActive(true);
            }
            foreach (Slider a in musicSlider)
            {
                a.interactable = false;
            }
            bgAudio.Pause();
            StartCoroutine(InvertAccordingToMusic(0));
        }
        else if (!US.svg.musicIsOn)
        {
            foreach (GameObject a in musicCrossSign)
            {
                a.SetActive(false);
            }
            foreach (Slider a in musicSlider)
            {
                a.interactable = true;
            }
            bgAudio.UnPause();
            StartCoroutine(InvertAccordingToMusic(1));
        }
    }
    /// <summary>
    /// Same pattern as the music toggle, except that no source is paused; effects are silenced by
    /// the sfxIsOn check in each play method.
    /// </summary>
    public void Toggle_SFX()
    {
        if (US.svg.sfxIsOn)
        {
            foreach (GameObject a in sfxCrossSign)
            {
                a.SetActive(true);
            }
            foreach (Slider a in sfxSlider)
            {
                a.interactable = false;
            }
            StartCoroutine(InvertAccordingToSFX(0));
        }
        else if (!US.svg.sfxIsOn)
        {
            foreach (GameObject a in sfxCrossSign)
            {
                a.SetActive(false);
            }
            foreach (Slider a in sfxSlider)
            {
                a.interactable = true;
            }
            StartCoroutine(InvertAccordingToSFX(1));
        }
    }
    /// <summary>
    /// Same pattern for vibration; Vibrate reads the flag, so the change takes effect 0.1 s after
    /// the press.
    /// </summary>
    public void Toggle_Vibration()
    {
        if (US.svg.vibrationIsOn)
        {
            foreach (GameObject a in vibrationCrossSign)
            {
                a.SetActive(true);
            }
            foreach (Slider a in vibrationSlider)
            {
                a.interactable = false;
            }
            StartCoroutine(InvertAccordingToVibration(0));
        }
        else if (!US.svg.vibrationIsOn)
        {
            foreach (GameObject a in vibrationCrossSign)
            {
                a.SetActive(false);
            }
            foreach (Slider a in vibrationSlider)
            {
                a.interactable = true;
            }
            StartCoroutine(InvertAccordingToVibration(1));
        }
    }
    public void Vibrate()
    {
        if (US.svg.vibrationIsOn)
        {
            // The argument is the slider value times two, for example 50 gives 100; the cast to
            // long drops any fraction.
            Vibration.Vibrate((long)(US.svg.vibrationSliderValue * 2f));
        }
    }

    /// <summary>
    /// Waits 0.1 s and then sets the flag from the argument: 0 turns it off and 1 on, while any
    /// other value leaves it unchanged. The SFX and vibration coroutines work the same way.
    /// </summary>
    IEnumerator InvertAccordingToMusic(int _0_SetFalse_1_SetTrue)
    {
        yield return new WaitForSeconds(0.1f);
        if (_0_SetFalse_1_SetTrue == 0)
        {
            US.svg.musicIsOn = false;
            Debug.Log("Trying To make False");
        }
        if (_0_SetFalse_1_SetTrue == 1)
        {
            US.svg.musicIsOn = true;
            Debug.Log("Trying To make true");
        }
        yield return null;
    }
    IEnumerator InvertAccordingToSFX(int _0_SetFalse_1_SetTrue)
    {
        yield return new WaitForSeconds(0.1f);
        if (_0_SetFalse_1_SetTrue == 0)
        {
            US.svg.sfxIsOn = false;
        }
        if (_0_SetFalse_1_SetTrue == 1)
        {
            US.svg.sfxIsOn = true;
        }
        yield return null;
    }
    IEnumerator InvertAccordingToVibration(int _0_SetFalse_1_SetTrue)
    {
        yield return new WaitForSeconds(0.1f);
        if (_0_SetFalse_1_SetTrue == 0)
        {
            US.svg.vibrationIsOn = false;
        }
        if (_0_SetFalse_1_SetTrue == 1)
        {
            US.svg.vibrationIsOn = true;
        }
        yield return null;
    }
    /// <summary>
    /// Every effect method returns silently when effects are off. Assigning a clip and calling Play
    /// restarts the source, which cuts off whatever that source was playing.
    /// </summary>
    public void ClickSound()
    {
        if (US.svg.sfxIsOn)
        {
            soundCanChange.clip = clickSound;
            soundCanChange.Play();
        }
    }
    public void ObstacleExplodingSound()
    {
        if (US.svg.sfxIsOn)
        {
            soundCantChange.clip = obstacleExploding;
            soundCantChange.Play();
        }
    }
    public void CarAndObstacleExplodingSound()
    {
        if (US.svg.sfxIsOn)
        {
            soundCantChange.clip = carAndObstacleExploding;
            soundCantChange.Play();
        }
    }
    public void CoinCollectedSound()
    {
        if (US.svg.sfxIsOn)
        {
            soundCanChange.clip = coinCollected;
            soundCanChange.Play();
        }
    }
    public void FuelFullSound()
    {
        if (US.svg.sfxIsOn)
        {
            soundCanChange.clip = fuelFull;
            soundCanChange.Play();
        }
    }
    /// <summary>
    /// Menu music plays at pitch 0.6. If the track is already playing, only the pitch changes and
    /// playback continues from the same point.
    /// </summary>
    public void PlayMainMenuSound()
    {
        if(US.svg.musicIsOn)
        {
            bgAudio.pitch = 0.6f;
            if(!bgAudio.isPlaying)
                bgAudio.Play();
        }
    }
    /// <summary>
    /// Gameplay music is applied 1.5 s later and resets the pitch to 1; as with the menu, a track
    /// that is already playing is not restarted.
    /// </summary>
    public void PlayGamePlayingSound()
    {
        Invoke("_PlayGamePlayingSound", 1.5f);
    }
    void _PlayGamePlayingSound()
    {
        if (US.svg.musicIsOn)
        {
            bgAudio.pitch = 1;
            if (!bgAudio.isPlaying)
                bgAudio.Play();
        }
    }

}

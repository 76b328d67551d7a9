/*
 * Copies a settings slider's value into the saved-settings field that matches its slider type,
 * then has the sound manager reapply the volumes.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sliders : MonoBehaviour
{
    public UniversalScript US;
    public enum SliderType
    {
        none,musicSlider,sfxSlider,vibrationSlider
    }
    public SliderType sliderType;
    Slider itsSlider;

    private void OnEnable()
    {
        // The Slider is looked up on each enable, so the change handler works only after this
        // object has been enabled once; the none type only reapplies the volumes.
        itsSlider = GetComponent<Slider>();
    }
    public void ChangeAccordingToSliderChange()
    {
        if (sliderType == SliderType.musicSlider)
        {
            US.svg.musicSliderValue = itsSlider.value;
        }
        if (sliderType == SliderType.sfxSlider)
        {
            US.svg.sfxSliderValue = itsSlider.value;
        }
        if (sliderType == SliderType.vibrationSlider)
        {
            US.svg.vibrationSliderValue = itsSlider.value;
        }
        US.sm.SetVolumesAccordingly();
    }
}

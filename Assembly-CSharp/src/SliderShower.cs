/*
 * Copies the slider's value into a text label on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderShower : MonoBehaviour {

    public Slider slider;
    public Text textToShowSlider;

    void Update()
    {
        textToShowSlider.text = "" + slider.value;
    }
}

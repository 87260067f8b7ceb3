/*
 * Keeps the to year at or above the from year, mirrors both sliders into text labels and refits
 * the letters after each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class YearsSliderController : MonoBehaviour {
	public LetterFit letterFit;
    public Slider sliderFrom;
    public Slider sliderTo;
    public Text textToShowFrom;
    public Text textToShowTo;
    private int toValueCache;
    private int fromValueCache;

    void Start()
    {
        toValueCache = (int)sliderTo.value;
        fromValueCache = (int)sliderFrom.value;
    }

    void Update()
    {
        // The caches hold int-cast values, so work happens only when a whole-number value changes.
        // For example, from 1990 with to 1980 sets to 1990.
        if (toValueCache != (int)sliderTo.value || fromValueCache != (int)sliderFrom.value)
        {
            if (sliderTo.value < sliderFrom.value)
            {
                sliderTo.value = sliderFrom.value;
            }
            textToShowTo.text = "" + sliderTo.value;
            textToShowFrom.text = "" + sliderFrom.value;
            toValueCache = (int)sliderTo.value;
            fromValueCache = (int)sliderFrom.value;
			letterFit.ResizeLetter ();
        }
    }
}

/*
 * Alternates two social buttons, showing one at a time and swapping them every five seconds. Start
 * shows FB_button and starts a coroutine that counts secondsLeft down once per second. The
 * coroutine fades the visible button in the last two seconds and calls ChangeIcon at zero.
 * ChangeIcon flips which button is active and restores full opacity.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SocialNetworksManager : MonoBehaviour {
    public GameObject FB_button, Twitter_button;

    private GameObject currentIcon;
    private int secondsLeft = 5;

    private void Start()
    {
        InitSNIconChange();
        Debug.Log("Social Buttons initiallized");
    }

    public void InitSNIconChange()
    {
        Twitter_button.SetActive(false);
        FB_button.SetActive(true);
        currentIcon = FB_button;
        currentIcon.GetComponent<Image>().color = new Color(currentIcon.GetComponent<Image>().color.r, currentIcon.GetComponent<Image>().color.g, currentIcon.GetComponent<Image>().color.b, 255);

        //Comenzamos timer de cambio
        StartCoroutine(Timer());
    }

    public void ChangeIcon()
    {
        if (currentIcon == FB_button)
        {
            currentIcon = Twitter_button;
            Twitter_button.SetActive(true);
            FB_button.SetActive(false);
        }
        else
        {
            currentIcon = FB_button;
            Twitter_button.SetActive(false);
            FB_button.SetActive(true);
        }
        currentIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }

    //Corrutina del timer, dura 5sg cada botón
    IEnumerator Timer()
    {
        // The counter is reset to 5 whenever it reaches zero, so this condition stays true and the
        // cycle repeats while the coroutine runs.
        while (secondsLeft >= 0)
        {
            yield return new WaitForSeconds(1);
            secondsLeft--;

            // From 5, the ticks read 4 and 3 with no change. At 2 alpha drops to 200 of 255, at 1
            // it drops to 150, and at 0 the counter resets and the buttons swap.
            if(secondsLeft == 0)
            {
                secondsLeft = 5;
                ChangeIcon();
            }else if (secondsLeft == 2)
            {
                currentIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 200);
            }else if(secondsLeft == 1)
            {
                currentIcon.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
            }
        }
    }

    //Acciones al hacer click en los diferentes botones

    public void GoToFacebookWeb()
    {
        Application.OpenURL("https://www.facebook.com/example-game-page");
    }

    public void GoToTwitterWeb()
    {
        Application.OpenURL("https://twitter.com/example_studio");
    }


}

/*
 * Shows a short translated notice on a small overlay and fades it out: text, icon and backdrop
 * lose opacity in two steps, then the canvas is turned off about 2.5 seconds after the call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SmallMessageManager : MonoBehaviour
{
    public LanguageManager lm;

    public GameObject canvas;
    public Text smallText;
    public Image smallImage;
    public Image smallBackground;

    public void ShowSmallMessage(int _message) //1 => Synchronizing Success; //2 => Saving Success
    {
        // Stopping an earlier fade and resetting the colors below lets a new message restart the
        // 2.5-second timer instead of hiding early.
        StopAllCoroutines();

        smallText.color = new Color32(255, 208, 56, 255);
        smallImage.color = new Color32(255, 255, 255, 255);
        smallBackground.color = new Color32(5, 0, 45, 210);

        if (_message == 1) //Synchronizing success
        {
            smallText.text = lm.getText("Text_synchronizingSuccess");
        }
        else if (_message == 2) //Saving success
        {
            smallText.text = lm.getText("Text_savingSuccess");
        }
        else if (_message == 3) //Downloading success
        {
            smallText.text = lm.getText("Text_downloadComplete");
        }
        else
        {
            Debug.Log("Message error: " + _message);
        }
        StartCoroutine(MesssageCanvasOut());
    }

    IEnumerator MesssageCanvasOut()
    {
        yield return new WaitForSeconds(1.5f);
        // Alphas drop from 255 to 200 to 150 for text and icon, and from 210 to 150 to 100 for the
        // backdrop.
        smallText.color = new Color32(255, 208, 56, 200);
        smallImage.color = new Color32(255, 255, 255, 200);
        smallBackground.color = new Color32(5, 0, 45, 150);
        yield return new WaitForSeconds(0.5f);
        smallText.color = new Color32(255, 208, 56, 150);
        smallImage.color = new Color32(255, 255, 255, 150);
        smallBackground.color = new Color32(5, 0, 45, 100);
        yield return new WaitForSeconds(0.5f);
        canvas.SetActive(false);
    }
}

/*
 * Enlarges a question image: opening shows the frame and copies the small sprite into the big
 * image, while closing only hides the frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BigImageQuestion : MonoBehaviour {

    public GameObject bigImageFrame;
    public Image bigImage, smallImage;

    public void OpenBigImage()
    {
        this.bigImageFrame.SetActive(true);
        this.bigImage.sprite = smallImage.sprite;
    }

    public void CloseBigImage()
    {
        this.bigImageFrame.SetActive(false);
    }
    
}

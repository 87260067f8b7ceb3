/*
 * Sets the flag sprite from the configured language at Start and on each ChangeImage call; unknown
 * languages only log and leave the sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlagManager : MonoBehaviour {

	public Image flagImage;

	void Start() {
		ChangeImage (Configuracion.getConfig ("language"));
	}

	public void ChangeImage(string language) {
		switch (language) {
		case "en-UK":
			flagImage.sprite = Resources.Load<Sprite> ("Idiomas/uk");
			break;
		case "es-SP":
			flagImage.sprite = Resources.Load<Sprite> ("Idiomas/sp");
			break;
		default: 
			Debug.Log ("Error in flag setting: " + language);
			break;
		}
	}
}

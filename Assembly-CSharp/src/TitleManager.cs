/*
 * Shows the title sprite for the configured language at Start, and again on each ChangeImage call,
 * as changeLanguage makes; languages other than en-UK and es-SP only log.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour {

	public Image titleImage;
	private bool languageSet = false;

	void Start() {
		if (!languageSet) {
			languageSet = true;
			ChangeImage (Configuracion.getConfig ("language"));
		}
	}

	public void ChangeImage(string language) {
		switch (language) {
		case "en-UK":
			titleImage.sprite = Resources.Load<Sprite> ("Titles/TITLE_EN");
			break;
		case "es-SP":
			titleImage.sprite = Resources.Load<Sprite> ("Titles/TITLE_SP");
			break;
		default: 
			Debug.Log ("Error in title setting: " + language);
			break;
		}
	}
}

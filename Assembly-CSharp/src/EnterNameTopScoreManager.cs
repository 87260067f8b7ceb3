/*
 * Validates a typed top-score name. An empty name or one over 15 characters shows a localized
 * error. Otherwise the error is cleared, the score is saved under that name, and the menu switches
 * to 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterNameTopScoreManager : MonoBehaviour 
{
	public LanguageManager lm;
	public EndOfGameShowManager eogsm;
	public MenuWindowManager mwm;
	public Text errorNameText;

	public void NameChecker (Text _name)
	{
		if (_name.text == string.Empty) {
			errorNameText.text = lm.getText ("Text_ErrorNameNull");
		} else if (_name.text.Length > 15) {
			errorNameText.text = lm.getText ("Text_ErrorNameLong");
		} else {
			Debug.Log ("Long: " + _name.text.Length);
			errorNameText.text = string.Empty;
			eogsm.SaveTopScore (_name.text);
			mwm.ChangeMenu (15);
		}
	}


}

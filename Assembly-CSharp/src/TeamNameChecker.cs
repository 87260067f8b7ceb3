/*
 * Checks a typed team name before handing it to CustomGameCreationController, and offers a "Team
 * N" default for the team that controller is currently editing. Both paths save through
 * UpdateTeamName and close frame 7.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamNameChecker : MonoBehaviour {
	public LanguageManager lm;
	public CustomGameCreationController cgc;
	public Text errorNameText;
	public Text defaultText;

	public void NameChecker(Text _name) {
		// Empty text and text longer than 21 characters only show a localized error and keep the
		// frame open; names of 1 to 21 characters are accepted.
		if (_name.text == "") {
			errorNameText.text = lm.getText ("Text_ErrorTeamNameNull");
		} else if (_name.text.Length > 21) {
			errorNameText.text = lm.getText ("Text_ErrorTeamNameLong");
		} else {
			Debug.Log ("Long: " + _name.text.Length);
			errorNameText.text = "";
			cgc.UpdateTeamName (_name);
			cgc.CloseFrame (7);
		}
	}

	public void DefaultName() {
		switch (cgc.GetUpdatingTeamName ()) {
		case 1:
			defaultText.text = "Team 1";
			cgc.UpdateTeamName (defaultText);
			cgc.CloseFrame (7);
			break;
		case 2:
			defaultText.text = "Team 2";
			cgc.UpdateTeamName (defaultText);
			cgc.CloseFrame (7);
			break;
		case 3:
			defaultText.text = "Team 3";
			cgc.UpdateTeamName (defaultText);
			cgc.CloseFrame (7);
			break;
		case 4:
			defaultText.text = "Team 4";
			cgc.UpdateTeamName (defaultText);
			cgc.CloseFrame (7);
			break;
		default:
			Debug.Log ("Error in updating team: " + cgc.GetUpdatingTeamName ());
			break;
		}
	}

	public void CleanDefaultName() {
		defaultText.text = "";
	}
}

/*
 * Fills an info window with localized help for the window it was opened from and sets which
 * navigation buttons appear. SetInfoForShowing stores the source window and picks the text and
 * buttons. MoreText later uses that stored value to show extra text.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowManager : MonoBehaviour 
{
	public LanguageManager lm;
	public Text infoText;
	public GameObject infoButton;
	public GameObject backButton;
	public GameObject backBackButton;
	public GameObject moreButton;
	private int previousWindow;
	

	public void SetInfoForShowing (int _previousWindow)
	{
		previousWindow = _previousWindow;
		string textShow = string.Empty;

		// Buttons are reset to a single back button before the switch, so each case only turns on
		// what differs.
		infoButton.SetActive (false);
		backButton.SetActive (true);
		backBackButton.SetActive (false);
		moreButton.SetActive (false);

		switch (_previousWindow) 
		{
		// Main menu: text and link
		case 1:				
			textShow += lm.getText ("Text_Info_MainMenu");
			infoButton.SetActive (true);
			moreButton.SetActive (true);
			break;

		// Game selection: text
		case 2:
			textShow += lm.getText ("Text_Info_GameSelection");
			break;

		// Game: text
		case 3:
			textShow += lm.getText ("Text_Info_Game");
			break;

		// Retreat: text
		case 4:
			textShow += lm.getText ("Text_Info_Retreat");
			break;

		// Results: text
		case 5:
			textShow += lm.getText ("Text_Info_Game");
			break;

		// Info
		case 7:
			textShow += lm.getText ("Text_Info_Info");
			backButton.SetActive (false);			
			backBackButton.SetActive (true);
			break;

		// Custom Game
		case 11:
			textShow += lm.getText ("Text_Info_CustomGame");
			break;

		// Categorie Selection
		case 12:
			textShow += lm.getText ("Text_Info_CategorieSelection");
			break;

		// Unknown: error text
		default:
			// Unknown window numbers log and fall back to a fixed English sentence, and the
			// buttons stay in their reset state.
			Debug.Log ("Info information error: " + _previousWindow);

			textShow += "This is the best game ever...but sometimes it has bugs :( ";

			break;
		}

		infoText.text = textShow;
	}

	public void MoreText ()
	{
		// Only window 1 has further text. Call MoreText after SetInfoForShowing so that
		// previousWindow is set. The more button is hidden in every case.
		moreButton.SetActive (false);
		switch (previousWindow) 
		{
		// Main menu appreciation
		case 1:				
			infoText.text = lm.getText ("Text_Info_Appreciation");
			break;

		default:
			Debug.Log ("Info information error '+': " + previousWindow);

			infoText.text = "This is the best game ever...but sometimes it has bugs :( ";
			break;
		}
	}

}

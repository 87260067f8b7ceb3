/*
 * Drives the custom game setup screen. StartingCustomGameWindow loads every setting from
 * Configuracion into private fields and labels. The Update handlers, wired to buttons, sliders,
 * toggles and text, each change a field, its label and the stored config entry. OpenFrame and
 * CloseFrame show and hide nine pop-up frames by number: opening fills a frame's controls from the
 * fields, and closing refreshes the estimated game time or the team name labels. Team names and
 * wildcard counts are saved one frame later through a coroutine that then closes frame 7, and
 * StartTest hands the collected values to PersistentInfo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class CustomGameCreationController : MonoBehaviour {

	public PersistentInfo persistent_info;
	public LanguageManager lm;
	/// <summary>
	/// These defaults hold only until StartingCustomGameWindow overwrites every setting below from
	/// Configuracion; yearFrom starts at 0.
	/// </summary>
	private int numberOfTeams = 2;
	private int numberOfQuestions = 20;
	private int secondsPerQuestion = 30;
	private int answersPerQuestion = 4;
	private int questionsDifficulty = 4;
	private int yearFrom;
	private int yearTo= 2015;
	private int customGame_history = 1;
	private int customGame_mythology = 1;
	/// <summary>
	/// Which team, 1 to 4, the next UpdateTeamName call writes; set by UpdatingTeamName and read by
	/// TeamNameChecker through GetUpdatingTeamName.
	/// </summary>
	private int teamNameUpdating = 1;
	private int wildcard1;
	private int wildcard2;
	private int wildcard3;
	private int wildcard4;
	/// <summary>
	/// Which of the four count labels in the wildcards frame UpdateWildcardFrame writes, 1 to 4.
	/// </summary>
	private int wildcardUpdating = 1;

	[SerializeField]
	public GameObject numberOfTeamsFrame;
	public GameObject teamNameFrame;
	public GameObject numberOfQuestionsFrame;
	public GameObject timePerQuestionFrame;
	public GameObject numberOfAnswersFrame;
	public GameObject questionsDifficultyFrame;
	public GameObject yearFromToFrame;
	public GameObject wildcardsFrame;
	public GameObject wildcardInfoFrame;

	public Text text_numberOfTeams;
	public Text text_numberOfQuestions;
	public Text text_timePerQuestion;
	public Text text_aproxGameTime;
	public Text text_numberOfAnswers;
	public Text text_questionsDifficulty;
	public Text text_yearFrom;
	public Text text_yearTo;
	public Text text_wildcard1;
	public Text text_wildcard2;
	public Text text_wildcard3;
	public Text text_wildcard4;

	//number of teams frame
	public Image button1_numberOfTeams;
	public Image button2_numberOfTeams;
	public Image button3_numberOfTeams;
	public Image button4_numberOfTeams;
	public Text text_teamName1;
	public Text text_teamName2;
	public Text text_teamName3;
	public Text text_teamName4;
	//change team name frame
	public Text text_TeamName;
	public Text text_errorTeamName;

	//number of questions frame
	public Slider slider_numberOfQuestions;

	//time per questions frame
	public Slider slider_timePerQuestions;

	// number of asnwers frame
	public Image button2_numberOfAns;
	public Image button3_numberOfAns;
	public Image button4_numberOfAns;

	//questions difficulty frame
	public Image button1_questionsDiff;
	public Image button2_questionsDiff;
	public Image button3_questionsDiff;
	public Image button4_questionsDiff;

	//years from to frame
	public Slider slider_yearFrom;
	public Slider slider_yearTo;
	public Toggle toggle_history;
	public Toggle toggle_mythology;

	//wildcard frame
	public Text text_numberWildcard1;
	public Text text_numberWildcard2;
	public Text text_numberWildcard3;
	public Text text_numberWildcard4;

	/// <summary>
	/// This must run before frames are opened or StartTest is called, or the fields keep their
	/// defaults. Fields are parsed in order, so a stored value that is not integer text makes
	/// int.Parse throw partway through, leaving the later fields unchanged and no label updated.
	/// </summary>
	public void StartingCustomGameWindow() {
		numberOfTeams = int.Parse (Configuracion.getConfig ("customGame_numberOfTeams"));
		numberOfQuestions = int.Parse (Configuracion.getConfig ("customGame_numberOfQuestions"));
		secondsPerQuestion = int.Parse (Configuracion.getConfig ("customGame_timePerQuestion"));
		answersPerQuestion = int.Parse (Configuracion.getConfig ("customGame_numberOfAnswers"));
		questionsDifficulty = int.Parse (Configuracion.getConfig ("customGame_questionsDifficulty"));
		yearFrom = int.Parse (Configuracion.getConfig ("customGame_yearFrom"));
		yearTo = int.Parse (Configuracion.getConfig ("customGame_yearTo"));
		customGame_history = int.Parse (Configuracion.getConfig ("customGame_history"));
		customGame_mythology = int.Parse (Configuracion.getConfig ("customGame_mythology"));
		wildcard1 = int.Parse (Configuracion.getConfig ("customGame_wildcard1"));
		wildcard2 = int.Parse (Configuracion.getConfig ("customGame_wildcard2"));
		wildcard3 = int.Parse (Configuracion.getConfig ("customGame_wildcard3"));
		wildcard4 = int.Parse (Configuracion.getConfig ("customGame_wildcard4"));

		// The time label carries a " sec" suffix, the same format UpdateTimePerQuestion writes.
		text_numberOfTeams.text = "" + numberOfTeams;
		text_numberOfQuestions.text = "" + numberOfQuestions;
		text_timePerQuestion.text = "" + secondsPerQuestion + " sec";
		text_numberOfAnswers.text = "" + answersPerQuestion;
		// Difficulty 4 is shown as "^" and 1 to 3 as the digit; any other value is only logged,
		// and the label keeps its old text.
		if (questionsDifficulty == 4) {
			text_questionsDifficulty.text = "^";
		} else if (questionsDifficulty > 0 && questionsDifficulty < 4) {
			text_questionsDifficulty.text = "" + questionsDifficulty;
		} else {
			Debug.Log("Error in questions difficulty: "+questionsDifficulty);
		}
		// The estimate reads the fields just loaded, so it has to come after the parsing above.
		text_aproxGameTime.text = lm.getText("Text_AproxGameTime") + AproxTimeOfGameCalculation () + "m";
		text_yearFrom.text = ""+yearFrom;
		text_yearTo.text = ""+yearTo;
		text_wildcard1.text = ""+wildcard1;
		text_wildcard2.text = ""+wildcard2;
		text_wildcard3.text = ""+wildcard3;
		text_wildcard4.text = ""+wildcard4;
	}



	//Changes the info on the big frames
	public void UpdateNumberOfTeams(int _amount) {
		numberOfTeams = _amount;
		text_numberOfTeams.text = "" + numberOfTeams;
		Configuracion.changeConfig ("customGame_numberOfTeams", _amount.ToString ());
	}
	/// <summary>
	/// The field keeps the truncated int, while the config gets the slider's own float text.
	/// StartingCustomGameWindow reads that text back with int.Parse, so it needs to be integer text
	/// such as "20".
	/// </summary>
	public void UpdateNumberOfQuestions(Slider slider) {
		numberOfQuestions = (int)slider.value;
		text_numberOfQuestions.text = "" + numberOfQuestions;
      		Configuracion.changeConfig("customGame_numberOfQuestions", slider.value.ToString());
	}
	public void UpdateTimePerQuestion(Slider slider) {
		secondsPerQuestion = (int)slider.value;
		text_timePerQuestion.text = "" + secondsPerQuestion + " sec";
		Configuracion.changeConfig ("customGame_timePerQuestion", slider.value.ToString());
	}
	/// <summary>
	/// No range check is made here; OpenFrame highlights a button only for 2, 3 or 4 answers and
	/// logs any other value.
	/// </summary>
	public void UpdateAnswersPerQuestion(int _amount) {
		answersPerQuestion = _amount;
		text_numberOfAnswers.text = "" + answersPerQuestion;
		Configuracion.changeConfig ("customGame_numberOfAnswers", _amount.ToString ());
	}
	/// <summary>
	/// The label uses the same mapping as StartingCustomGameWindow; a value outside 1 to 4 is
	/// logged but still stored in the field and the config.
	/// </summary>
	public void UpdateQuestionsDifficulty(int _diff) {
		questionsDifficulty = _diff;
		if (questionsDifficulty == 4) {
			text_questionsDifficulty.text = "^";
		} else if (questionsDifficulty > 0 && questionsDifficulty < 4) {
			text_questionsDifficulty.text = "" + questionsDifficulty;
		} else {
			Debug.Log("Error in questions difficulty: "+questionsDifficulty);
		}
		Configuracion.changeConfig ("customGame_questionsDifficulty", _diff.ToString ());
	}
	/// <summary>
	/// Neither year handler compares its value with the other year, so the saved range is whatever
	/// the two sliders hold.
	/// </summary>
	public void UpdateYearFrom(Slider slider) {
		yearFrom = (int)slider.value;
		text_yearFrom.text = "" + yearFrom;
		Configuracion.changeConfig ("customGame_yearFrom", slider.value.ToString());
	}
	public void UpdateYearTo(Slider slider) {
		yearTo = (int)slider.value;
		text_yearTo.text = "" + yearTo;
		Configuracion.changeConfig ("customGame_yearTo", slider.value.ToString());
	}
	/// <summary>
	/// On is stored as 1 and off as 0; OpenFrame case 6 treats only 1 as on.
	/// </summary>
	public void UpdateHistory(Toggle toggle) {
		if (toggle.isOn) {
			customGame_history = 1;
		} else {
			customGame_history = 0;
		}
		Configuracion.changeConfig ("customGame_history", customGame_history.ToString());
	}
	public void UpdateMythology(Toggle toggle) {
		if (toggle.isOn) {
			customGame_mythology = 1;
		} else {
			customGame_mythology = 0;
		}
		Configuracion.changeConfig ("customGame_mythology", customGame_mythology.ToString());
	}

	//Changes the name of the teams
	public void UpdatingTeamName(int _team) {
		teamNameUpdating = _team;
	}
	public int GetUpdatingTeamName() {
		return teamNameUpdating;
	}
	/// <summary>
	/// Chooses the customGame_nameTeamN key from teamNameUpdating and saves the text through
	/// SaveConfigCustomGame, so the config changes one frame after this call; a team number outside
	/// 1 to 4 is ignored.
	/// </summary>
	public void UpdateTeamName(Text _name) {
		switch (teamNameUpdating) {
		case 1:
			StartCoroutine(SaveConfigCustomGame("customGame_nameTeam1", _name.text));
			break;
		case 2:
			StartCoroutine(SaveConfigCustomGame("customGame_nameTeam2", _name.text));
			break;
		case 3:
			StartCoroutine(SaveConfigCustomGame("customGame_nameTeam3", _name.text));
			break;
		case 4:
			StartCoroutine(SaveConfigCustomGame("customGame_nameTeam4", _name.text));
			break;
		default:
			break;
		}
	}

	//Change wildcards info
	public void UpdateWildcard1(Text _wildcard) {
		wildcard1 = int.Parse(_wildcard.text);
		text_wildcard1.text = "" + wildcard1;
		StartCoroutine (SaveConfigCustomGame ("customGame_wildcard1", _wildcard.text));
	}
	public void UpdateWildcard2(Text _wildcard) {
		wildcard2 = int.Parse(_wildcard.text);
		text_wildcard2.text = "" + wildcard2;
		StartCoroutine (SaveConfigCustomGame ("customGame_wildcard2", _wildcard.text));
	}
	public void UpdateWildcard3(Text _wildcard) {
		wildcard3 = int.Parse(_wildcard.text);
		text_wildcard3.text = "" + wildcard3;
		StartCoroutine (SaveConfigCustomGame ("customGame_wildcard3", _wildcard.text));
	}
	public void UpdateWildcard4(Text _wildcard) {
		wildcard4 = int.Parse(_wildcard.text);
		text_wildcard4.text = "" + wildcard4;
		StartCoroutine (SaveConfigCustomGame ("customGame_wildcard4", _wildcard.text));
	}
	public void UpdatingWildcard(int _wildcard) {
		wildcardUpdating = _wildcard;
	}
	/// <summary>
	/// Copies the given text into the count label of the wildcards frame picked by
	/// wildcardUpdating; it changes neither the wildcard fields nor the config.
	/// </summary>
	public void UpdateWildcardFrame(Text _amount) {
		switch (wildcardUpdating) {
		case 1:
			text_numberWildcard1.text = "" + _amount.text;
			break;
		case 2:
			text_numberWildcard2.text = "" + _amount.text;
			break;
		case 3:
			text_numberWildcard3.text = "" + _amount.text;
			break;
		case 4:
			text_numberWildcard4.text = "" + _amount.text;
			break;
		default:
			break;
		}
	}

	//Waits a frame before saving the change and closing the frame
	IEnumerator SaveConfigCustomGame(string configName, string configValue) {
		yield return null;
      		Configuracion.changeConfig(configName, configValue);
		CloseFrame (7);
	}

	//Opens and closes frames
	public void OpenFrame(int frame) {
		switch (frame) {
		case 1:
			numberOfTeamsFrame.SetActive (true);
			text_teamName1.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam1");
			text_teamName2.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam2");
			text_teamName3.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam3");
			text_teamName4.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam4");
			// The button whose index equals the current count gets the first color and the other
			// buttons the second, marking the selected option; the answers and difficulty cases
			// below use the same scheme.
			if (numberOfTeams == 1) {
				button1_numberOfTeams.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button2_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (numberOfTeams == 2) {
				button1_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button2_numberOfTeams.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button3_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (numberOfTeams == 3) {
				button1_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button2_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_numberOfTeams.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button4_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (numberOfTeams == 4) {
				button1_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button2_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_numberOfTeams.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_numberOfTeams.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
			} else {
				Debug.Log("Error in number of teams: "+numberOfTeams);
			}
			break;
		case 2:
			numberOfQuestionsFrame.SetActive (true);
			slider_numberOfQuestions.value = numberOfQuestions;
			break;
		case 3:
			timePerQuestionFrame.SetActive (true);
			slider_timePerQuestions.value = secondsPerQuestion;
			break;
		case 4:
			numberOfAnswersFrame.SetActive (true);
			// Only 2, 3 and 4 answers have buttons; any other value leaves the colors as they were
			// and is logged.
			if (answersPerQuestion == 2) {
				button2_numberOfAns.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button3_numberOfAns.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_numberOfAns.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (answersPerQuestion == 3) {
				button2_numberOfAns.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_numberOfAns.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button4_numberOfAns.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (answersPerQuestion == 4) {
				button2_numberOfAns.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_numberOfAns.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_numberOfAns.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
			} else {
				Debug.Log("Error in number of answers: "+answersPerQuestion);
			}
			break;
		case 5:
			questionsDifficultyFrame.SetActive(true);
			if (questionsDifficulty == 1) {
				button1_questionsDiff.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button2_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (questionsDifficulty == 2) {
				button1_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button2_questionsDiff.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button3_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (questionsDifficulty == 3) {
				button1_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button2_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_questionsDiff.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
				button4_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
			} else if (questionsDifficulty == 4) {
				button1_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button2_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button3_questionsDiff.color = new Color32 (0x30, 0x17, 0xEC, 0xFF);
				button4_questionsDiff.color = new Color32 (0x0F, 0xDF, 0x2A, 0xFF);
			} else {
				Debug.Log("Error in questions difficulty: "+questionsDifficulty);
			}
			break;
		case 6:
			yearFromToFrame.SetActive (true);
			slider_yearFrom.value = yearFrom;
			slider_yearTo.value = yearTo;
			// The stored 1/0 flags become toggle states; any value other than 1 counts as off.
			if (customGame_history == 1) {
				toggle_history.isOn = true;
			} else {
				toggle_history.isOn = false;
			}
			if (customGame_mythology == 1) {
				toggle_mythology.isOn = true;
			} else {
				toggle_mythology.isOn = false;
			}
			break;
		case 7:
			teamNameFrame.SetActive(true);
			// Clears the error, the typed name and, through TeamNameChecker on the same object,
			// the default-name text, so the frame opens empty. GetComponent returns null if that
			// component is missing, and this call would then throw.
			text_errorTeamName.text = "";
			text_TeamName.text = "";
			teamNameFrame.GetComponent<TeamNameChecker> ().CleanDefaultName ();
			break;
		case 8:
			wildcardsFrame.SetActive(true);
			// Loads the current wildcard counts into the frame's labels, which UpdateWildcardFrame
			// then edits.
			text_numberWildcard1.text = ""+wildcard1;
			text_numberWildcard2.text = ""+wildcard2;
			text_numberWildcard3.text = ""+wildcard3;
			text_numberWildcard4.text = ""+wildcard4;
			break;
		case 9:
			wildcardInfoFrame.SetActive(true);
			break;
		default:
			Debug.Log ("Error in frame of number: " + frame);
			break;
		}
	}

	/// <summary>
	/// Cases 1 to 4 recompute the estimated game time because teams, questions, seconds and answers
	/// are its only inputs. Difficulty and years do not enter it, so cases 5 and 6 only hide their
	/// frames.
	/// </summary>
	public void CloseFrame(int frame) {
		switch (frame) {
		case 1:
			numberOfTeamsFrame.SetActive (false);
			text_aproxGameTime.text = lm.getText("Text_AproxGameTime") + AproxTimeOfGameCalculation () + "m";
			break;
		case 2:
			numberOfQuestionsFrame.SetActive (false);
			text_aproxGameTime.text = lm.getText("Text_AproxGameTime") + AproxTimeOfGameCalculation () + "m";
			break;
		case 3:
			timePerQuestionFrame.SetActive (false);
			text_aproxGameTime.text = lm.getText("Text_AproxGameTime") + AproxTimeOfGameCalculation () + "m";
			break;
		case 4:
			numberOfAnswersFrame.SetActive (false);
			text_aproxGameTime.text = lm.getText("Text_AproxGameTime") + AproxTimeOfGameCalculation () + "m";
			break;
		case 5:
			questionsDifficultyFrame.SetActive (false);
			break;
		case 6:
			yearFromToFrame.SetActive (false);
			break;
		case 7:
			teamNameFrame.SetActive (false);
			// Rebuilds the four team labels from Configuracion, so a name saved by
			// SaveConfigCustomGame shows here once that save has run.
			text_teamName1.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam1");
			text_teamName2.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam2");
			text_teamName3.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam3");
			text_teamName4.text = lm.getText("Text_TeamName")+" "+Configuracion.getConfig("customGame_nameTeam4");
			break;
		case 8:
			wildcardsFrame.SetActive (false);
			break;
		case 9:
			wildcardInfoFrame.SetActive (false);
			break;
		default:
			Debug.Log ("Error in frame of number: " + frame);
			break;
		}
	}

	/// <summary>
	/// Passes the teams, questions, time, answers, difficulty and the four wildcard counts; the
	/// year range and the history and mythology flags are not passed here.
	/// </summary>
	public void StartTest() {
		persistent_info.StartTest (numberOfTeams, numberOfQuestions, secondsPerQuestion, answersPerQuestion, questionsDifficulty, wildcard1, wildcard2, wildcard3, wildcard4);
	}

	/// <summary>
	/// Returns whole minutes, truncated: for each team and question, the seconds scaled by
	/// answers/8, plus 10. With 30 seconds, 4 answers, 2 teams and 20 questions: 30 × 0.5 = 15, +
	/// 10 = 25, × 2 × 20 = 1000 seconds, / 60 = 16.67, cast to 16. The 8f keeps the division in
	/// floating point; integer 4 / 8 would give 0.
	/// </summary>
	private int AproxTimeOfGameCalculation() {
		return (int) ( (((secondsPerQuestion * (answersPerQuestion / 8f)) + 10) * numberOfTeams * numberOfQuestions) / 60) ;
	}
}

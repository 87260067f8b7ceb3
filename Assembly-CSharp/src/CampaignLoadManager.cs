/*
 * Drives the campaign menu and records campaign progress, all of it kept as string values in
 * Configuracion, where "1" means unlocked. LoadCampaing stores the difficulty, sets the title,
 * colour and total score, and enables stage buttons 4 to 22 from the "campaign_<difficulty>_<n>"
 * flags. LoadStage then records the chosen category and its stage number and shows that stage's
 * stored score against the target. After a game, SaveCampaignStageTopScore and UnlockNextStages
 * write keys built from the same difficulty and stage number, so LoadCampaing and LoadStage must
 * run first. Clearing stage 22 unlocks the next difficulty and sets a flag that makes LoadCampaing
 * show a congratulations frame until EndCongratulationsFrame clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CampaignLoadManager : MonoBehaviour {

	/// <summary>
	/// Set only by LoadCampaing. The handled values are "easy", "medium" and "difficult", and it is
	/// spliced into every Configuracion key this class reads or writes for a stage.
	/// </summary>
	string difficulty = string.Empty;
	string categorySelected = string.Empty;
	/// <summary>
	/// Stage number from 1 to 22, chosen by the category switch in LoadStage. It is the numeric
	/// part of the score key and the case tested in UnlockNextStages.
	/// </summary>
	int categorySelected_number = 0;
	/// <summary>
	/// Stored score of the selected stage, parsed in LoadStage and handed out by
	/// GetCurrentStageScore.
	/// </summary>
	int currentScore = 0;

	public LanguageManager lm;
	public PersistentInfo persistent_info;
	public MenuWindowManager mwm;
	public GooglePlayManager gpm;
	public SoundsManager sm;

	/// <summary>
	/// Only stages 4 to 22 have buttons here, so LoadCampaing never changes the interactable state
	/// of stages 1 to 3.
	/// </summary>
	public Button button4;
	public Button button5;
	public Button button6;
	public Button button7;
	public Button button8;
	public Button button9;
	public Button button10;
	public Button button11;
	public Button button12;
	public Button button13;
	public Button button14;
	public Button button15;
	public Button button16;
	public Button button17;
	public Button button18;
	public Button button19;
	public Button button20;
	public Button button21;
	public Button button22;
	public GameObject backButton;
	public GameObject nextButton;
	public Text nextButtonText;
	public Text campaignText;
	public Text scoreCampaignText;
	public Image campaignFrame;

	public Text scoreText;
	public GameObject stageFrame;
	public Image subStageFrameImage;
	public GameObject stageImage;
	public Text stageText1;
	public Text stageText2;

	public GameObject tutorialFrame;
	public GameObject tutorialArrow1;
	public GameObject tutorialArrow2;
	public GameObject tutorialArrow3;
	public GameObject tutorialArrow4;

	public GameObject nextDifficultyWarningFrame;
	public GameObject congratulationsFrame;
	public Text congratulationsText;
	public Text congratulationsText2;
	/// <summary>
	/// Set when stage 22 is cleared in UnlockNextStages. LoadCampaing only reads it, so the frame
	/// appears on each load until EndCongratulationsFrame resets it.
	/// </summary>
	bool nextTimeShowCongraFrame;

	public AudioClip clipNewRecord;

	public void LoadCampaing(string _difficulty)
	{
		Debug.Log("Loading campaing mode: " + _difficulty);

		// Hides the stage panel, tutorial and warning so switching difficulty does not leave a
		// previous stage or warning on screen.
		stageFrame.SetActive (false);
		tutorialFrame.SetActive (false);
		tutorialArrow1.SetActive (false);
		tutorialArrow2.SetActive (false);
		tutorialArrow3.SetActive (false);
		tutorialArrow4.SetActive (false);
		nextDifficultyWarningFrame.SetActive (false);

		difficulty = _difficulty;

		// The flag is still set from clearing stage 22, so the campaign that was just beaten is
		// announced.
		if (nextTimeShowCongraFrame) {
			Debug.Log ("Loading Congratulations frame");
			congratulationsFrame.SetActive (true);
			sm.PlaySingle (clipNewRecord);
			congratulationsText.text = lm.getText("Text_CongratulationsForBeatingCampaign1") + " " + persistent_info.GetTeamName(1) + " " + 
				lm.getText("Text_CongratulationsForBeatingCampaign2");
			// The text names the campaign one level below the one being loaded, because beating
			// easy unlocks medium. For example, clearing easy stage 22 and then opening medium
			// shows "Easy".
			if (difficulty == "medium") {
				congratulationsText2.text = lm.getText ("Text_CongratulationsForBeatingCampaign3") + " " + lm.getText ("Text_Easy") + " " + lm.getText("Text_CongratulationsForBeatingCampaign4");
			} else if (difficulty == "difficult" && Configuracion.getConfig("campaign_difficult_22") == "0") {
				congratulationsText2.text = lm.getText ("Text_CongratulationsForBeatingCampaign3") + " " + lm.getText ("Text_Medium") + " " + lm.getText("Text_CongratulationsForBeatingCampaign4");
			} else if (difficulty == "difficult" && Configuracion.getConfig("campaign_difficult_22") == "1") {
				congratulationsText2.text = lm.getText ("Text_CongratulationsForBeatingCampaign3") + " " + lm.getText ("Text_Difficult") + " " + lm.getText("Text_CongratulationsForBeatingCampaign4");
			} else {
				Debug.Log ("Error loading congratulations frame difficulty: " + difficulty);
			}

		} else {
			congratulationsFrame.SetActive (false);
		}			


		// GetTotalCampaignScore parses all 22 score keys for this difficulty, so each of them must
		// hold an integer string or int.Parse throws.
		scoreCampaignText.text = lm.getText ("Text_CampaignTotalScore") + " " + GetTotalCampaignScore (_difficulty);


		// Difficult hides the next button because there is no higher level. An unknown difficulty
		// leaves the button's visibility as it was.
		if (_difficulty == "easy") {
			nextButton.SetActive (true);
			nextButtonText.text = lm.getText ("Text_Medium");
			campaignText.text = lm.getText ("Text_Campaign") + " " + lm.getText ("Text_Easy");
			campaignFrame.color = new Color32 (160, 94, 25, 195);
		} else if (_difficulty == "medium") {
			nextButton.SetActive (true);
			nextButtonText.text = lm.getText ("Text_Difficult");
			campaignText.text = lm.getText ("Text_Campaign") + " " + lm.getText ("Text_Medium");
			campaignFrame.color = new Color32 (111, 111, 111, 195);
		} else if (_difficulty == "difficult") {
			nextButton.SetActive (false);
			campaignText.text = lm.getText ("Text_Campaign") + " " + lm.getText ("Text_Difficult");
			campaignFrame.color = new Color32 (245, 221, 25, 195);
		} else {
			Debug.Log ("error in difficulty: " + difficulty);
			nextButtonText.text = "Error loading difficulty";
		}

		// Each remaining block repeats this rule for stages 4 to 22: a stage button is enabled
		// only when its flag is exactly "1", and any other value, including a missing one,
		// disables it.
		if (Configuracion.getConfig ("campaign_" + _difficulty + "_4") == "1") {
			button4.interactable = true;
		} else {
			button4.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_5") == "1") {
			button5.interactable = true;
		} else {
			button5.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_6") == "1") {
			button6.interactable = true;
		} else {
			button6.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_7") == "1") {
			button7.interactable = true;
		} else {
			button7.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_8") == "1") {
			button8.interactable = true;
		} else {
			button8.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_9") == "1") {
			button9.interactable = true;
		} else {
			button9.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_10") == "1") {
			button10.interactable = true;
		} else {
			button10.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_11") == "1") {
			button11.interactable = true;
		} else {
			button11.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_12") == "1") {
			button12.interactable = true;
		} else {
			button12.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_13") == "1") {
			button13.interactable = true;
		} else {
			button13.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_14") == "1") {
			button14.interactable = true;
		} else {
			button14.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_15") == "1") {
			button15.interactable = true;
		} else {
			button15.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_16") == "1") {
			button16.interactable = true;
		} else {
			button16.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_17") == "1") {
			button17.interactable = true;
		} else {
			button17.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_18") == "1") {
			button18.interactable = true;
		} else {
			button18.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_19") == "1") {
			button19.interactable = true;
		} else {
			button19.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_20") == "1") {
			button20.interactable = true;
		} else {
			button20.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_21") == "1") {
			button21.interactable = true;
		} else {
			button21.interactable = false;
		}

		if (Configuracion.getConfig ("campaign_" + _difficulty + "_22") == "1") {
			button22.interactable = true;
		} else {
			button22.interactable = false;
		}
	}

	public string GetMaxDifficultyUnlocked()
	{
		// Checks the highest level first, so if both flags are "1" the result is "difficult". With
		// neither flag set it falls back to "easy".
		if (Configuracion.getConfig ("campaign_difficult") == "1") {
			return "difficult";
		}
		else if (Configuracion.getConfig ("campaign_medium") == "1") {
			return "medium";
		}
		else {
			return "easy";
		}
	}

	public void LoadTutorial()
	{
		tutorialFrame.SetActive (true);
	}

	/// <summary>
	/// Must follow LoadCampaing, since the score key and the difficulty label both use the
	/// difficulty stored there.
	/// </summary>
	public void LoadStage(string _category)
	{
		categorySelected = _category;

		stageFrame.SetActive (true);

		if (difficulty == "easy") {
			stageText2.text = lm.getText ("Text_Easy");
		} else if (difficulty == "medium") {
			stageText2.text = lm.getText ("Text_Medium");
		} else if (difficulty == "difficult") {
			stageText2.text = lm.getText ("Text_Difficult");
		}
		else{
			Debug.Log ("error in difficulty: " + difficulty);
			stageText2.text = "Error loading difficulty";
			campaignText.text = "Error loading campaign";
		}

		// Stage numbers do not follow the order of the cases. For example, "FANTASY" is 12, so its
		// score key under easy is "campaign_easy_score_12". An unmatched category keeps the
		// previous categorySelected_number, so the score lines below read that stage's key.
		switch (_category) {
		case "FANTASY":
			categorySelected_number = 12;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/01.Fantasy");
			stageText1.text = lm.getText ("Text_Fantasy");
			break;
		case "SCIFI":
			categorySelected_number = 14;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/02.Sci-fi");
			stageText1.text = lm.getText ("Text_SciFi");
			break;
		case "TERROR":
			categorySelected_number = 15;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/03.Terror");
			stageText1.text = lm.getText ("Text_Terror");
			break;
		case "COMPUTERS":
			categorySelected_number = 4;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/06.Computering");
			stageText1.text = lm.getText ("Text_Computers");
			break;
		case "SCIENCE":
			categorySelected_number = 10;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/07.Science");
			stageText1.text = lm.getText ("Text_Science");
			break;
		case "TECHNOLOGY":
			categorySelected_number = 8;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/08.Tech");
			stageText1.text = lm.getText ("Text_Tech");
			break;
		case "DYSTOPIA":
			categorySelected_number = 11;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/05.Dystopia");
			stageText1.text = lm.getText ("Text_Dystopia");
			break;
		case "HISTORY":
			categorySelected_number = 2;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/09.History");
			stageText1.text = lm.getText ("Text_History");
			break;
		case "MYTHOLOGY":
			categorySelected_number = 9;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/11.Mythology");
			stageText1.text = lm.getText ("Text_Mythology");
			break;
		case "NATURAL HISTORY":
			categorySelected_number = 17;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/10.Paleonthology");
			stageText1.text = lm.getText ("Text_Paleon");
			break;
		case "FICTION":
			categorySelected_number = 6;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Types/04.Fiction");
			stageText1.text = lm.getText ("Text_Fiction");
			break;
		case "VIDEOGAMES":
			categorySelected_number = 1;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/01.Videogames");
			stageText1.text = lm.getText ("Text_Videogames");
			break;
		case "FILMS":
			categorySelected_number = 3;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/02.Film");
			stageText1.text = lm.getText ("Text_Films");
			break;
		case "TV":
			categorySelected_number = 16;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/03.TV");
			stageText1.text = lm.getText ("Text_TV");
			break;
		case "LITERATURE":
			categorySelected_number = 5;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/04.Literature");
			stageText1.text = lm.getText ("Text_Literature");
			break;
		case "MANGA":
			categorySelected_number = 7;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/05.Manga");
			stageText1.text = lm.getText ("Text_Manga");
			break;
		case "ANIME":
			categorySelected_number = 19;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/06.Anime");
			stageText1.text = lm.getText ("Text_Anime");
			break;
		case "COMIC":
			categorySelected_number = 13;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/07.Comic");
			stageText1.text = lm.getText ("Text_Comic");
			break;
		case "BOARDGAMES":
			categorySelected_number = 21;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/08.Boardgames");
			stageText1.text = lm.getText ("Text_Boardgames");
			break;
		case "ROLGAMES":
			categorySelected_number = 18;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/09.Rol");
			stageText1.text = lm.getText ("Text_Rol");
			break;
		case "HUMAN KNOWLEDGE":
			categorySelected_number = 20;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/Media/10.Knowledge");
			stageText1.text = lm.getText ("Text_GeneralKnowledge");
			break;
		case "FINAL":
			categorySelected_number = 22;
			stageImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Icons/FinalCampaign");
			stageText1.text = lm.getText ("Text_Final");
			break;
		default:
			Debug.Log ("category error: " + _category);
			break;
		}

		// For example, with a stored "37" and a target of 50, the label shows "37/50". The stored
		// value must parse as an int on the next line.
		scoreText.text = Configuracion.getConfig ("campaign_" + difficulty + "_score_" + categorySelected_number) + "/" + persistent_info.CampaignTargetScore(difficulty);
		currentScore = int.Parse (Configuracion.getConfig ("campaign_" + difficulty + "_score_" + categorySelected_number));

		// The panel turns green once the stored score reaches the target (for example 50 >= 50)
		// and is grey below it.
		if (int.Parse (Configuracion.getConfig ("campaign_" + difficulty + "_score_" + categorySelected_number)) >= persistent_info.CampaignTargetScore(difficulty))
		{
			subStageFrameImage.color = new Color32 (56, 255, 56, 200);
		}
		else {
			subStageFrameImage.color = new Color32 (124, 124, 124, 200);
		}


	}

	/// <summary>
	/// Sums the stored scores for stages 1 to 22 of the given difficulty. For example, if only
	/// stages 1 and 4 hold 20 and 15 and the rest hold "0", the total is 35.
	/// </summary>
	public int GetTotalCampaignScore(string _diff)
	{
		int _totalScore = 0;

		for (int j = 1; j <= 22; j++)
		{
			_totalScore = _totalScore + int.Parse(Configuracion.getConfig("campaign_" + _diff + "_score_" + j));
		}

		return _totalScore;
	}

	public void PlayButton()
	{
		// Passes the current difficulty and category name, so LoadCampaing and LoadStage must have
		// run before this.
		persistent_info.StartCampaignTest (difficulty, categorySelected);
		mwm.ChangeMenu (5);
	}

	public void NextButton()
	{
		// Moving up needs the next level's flag, which UnlockNextStages sets on clearing stage 22
		// of the level below. Until then the warning frame is shown instead. Difficult has no next
		// level and only logs.
		if (difficulty == "easy") {
			if (Configuracion.getConfig ("campaign_medium") == "1") {
				LoadCampaing ("medium");
			} else {
				nextDifficultyWarningFrame.SetActive (true);
			}
		} else if (difficulty == "medium") {
			if (Configuracion.getConfig ("campaign_difficult") == "1") {
				LoadCampaing ("difficult");
			} else {
				nextDifficultyWarningFrame.SetActive (true);
			}
		} else {
			Debug.Log ("next button error: " + difficulty);
		}
	}

	public void BackButton()
	{
		// Easy leaves the campaign for menu 2. The other levels step down one difficulty through
		// LoadCampaing.
		if (difficulty == "easy") {
			mwm.ChangeMenu (2);
		} else if (difficulty == "medium") {
			LoadCampaing ("easy");
		} else if (difficulty == "difficult") {
			LoadCampaing ("medium");
		} else {
			Debug.Log ("next button error: " + difficulty);
		}
	}

	public int GetCurrentStageScore()
	{
		return currentScore;
	}

	public void SaveCampaignStageTopScore(int _score)
	{
		// Writes _score under the key of the current difficulty and stage without comparing it
		// with the stored value.
		Configuracion.changeConfig ("campaign_" + difficulty + "_score_" + categorySelected_number, _score.ToString());
	}

	/// <summary>
	/// Applies the stage map: clearing a stage sets the unlock flag of each stage linked to it
	/// under the current difficulty. For example, clearing stage 3 unlocks 5 and 6. Setting an
	/// already set flag to "1" again changes nothing, and no case unlocks stages 1 to 3.
	/// </summary>
	public void UnlockNextStages()
	{
		switch (categorySelected_number) {
		case 1:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 4, "1");
			break;
		case 2:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 5, "1");
			break;
		case 3:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 5, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 6, "1");
			break;
		case 4:			
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 8, "1");
			break;
		case 5:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 6, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 7, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 9, "1");
			break;
		case 6:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 5, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 9, "1");
			break;
		case 7:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 5, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 13, "1");
			break;
		case 8:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 4, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 10, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 11, "1");
			break;
		case 9:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 5, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 6, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 11, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 12, "1");
			break;
		case 10:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 8, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 14, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 17, "1");
			break;
		case 11:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 8, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 9, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 15, "1");
			break;
		case 12:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 9, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 15, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 18, "1");
			break;
		case 13:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 7, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 14, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 16, "1");
			break;
		case 14:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 10, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 13, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 15, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 16, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 18, "1");
			break;
		case 15:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 11, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 12, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 14, "1");
			break;
		case 16:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 13, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 14, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 19, "1");
			break;
		case 17:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 10, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 20, "1");
			break;
		case 18:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 12, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 14, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 21, "1");
			break;
		case 19:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 16, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 22, "1");
			break;
		case 20:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 17, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 22, "1");
			break;
		case 21:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 18, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 22, "1");
			break;
		// Stage 22 is the final stage. Besides opening its neighbours, it schedules the
		// congratulations frame and unlocks the next difficulty, which NextButton and
		// GetMaxDifficultyUnlocked read.
		case 22:
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 19, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 20, "1");
			Configuracion.changeConfig ("campaign_" + difficulty + "_" + 21, "1");

			nextTimeShowCongraFrame = true;

			if (difficulty == "easy") {
				Configuracion.changeConfig ("campaign_medium", "1");
				gpm.UnlockAchivement (1);
			} else if (difficulty == "medium") {
				Configuracion.changeConfig ("campaign_difficult", "1");
				gpm.UnlockAchivement (2);
			} else {
				gpm.UnlockAchivement (3);
			}

			break;
		default:
			Debug.Log ("Error unlocking next campaign stages: " + categorySelected_number);
			break;
		}
	}

	/// <summary>
	/// Called once the congratulations frame has been seen, so later LoadCampaing calls stop
	/// showing it.
	/// </summary>
	public void EndCongratulationsFrame()
	{
		nextTimeShowCongraFrame = false;
	}
}

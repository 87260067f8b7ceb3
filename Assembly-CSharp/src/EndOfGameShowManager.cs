/*
 * Builds the end-of-game screen from the finished game's state in persistent_info: a per-team
 * score summary, a result line, and which of the name-entry frame, end button and classification
 * text are visible. Three branches pick the result: unscored games compare team scores, campaign
 * games compare the score with the stage target and may save the stage best, unlock stages and
 * grant a reward, and non-special scored games rank the score in a numbered top-score table. That
 * rank is kept in ts, so a later SaveTopScore call with the entered name writes to the same slot.
 * SetMenuAfterGame chooses which menu follows.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndOfGameShowManager : MonoBehaviour {

	public PersistentInfo persistent_info;
	public LanguageManager languageManager;
	public MenuWindowManager mwm;
	public GooglePlayManager gpm;
	public SoundsManager sm;
	public FreeRewards fr;

	public Text resumeText,winnerTeamText,endOfGameText;
	public GameObject classificationText;
	public GameObject frame_EnterYourName, endOfGameButton;

	public AudioClip clipNewRecord;

	//only to set the reward
	public GameObject rewardFrame;

	/// <summary>
	/// Top-score rank from IsThisATopScore: values below 1 mean no entry, 1 to 20 select a
	/// bestScore_N slot. It is set only in the non-campaign scored branch and read later by
	/// SaveTopScore.
	/// </summary>
	private int ts;

	/// <summary>
	/// Fills resumeText and winnerTeamText and toggles the panels; whichever branch runs,
	/// achievements are checked and stats saved once at the end.
	/// </summary>
	public void ShowEndOfGame(){
		string s = string.Empty;
		int bestScore = 0;
		int bestScoreTeamId = 0;
		bool isAnyTie = false;

		// Hidden by default; only the campaign branch and the top-score path switch it back on.
		classificationText.SetActive(false);

		//Set text tittle
		if(persistent_info.IsThisTestEndedBecauseNoMoreQuestions()){
			endOfGameText.text = languageManager.getText("Text_EndOfGameNMQ");
		}else{
			endOfGameText.text = languageManager.getText("Text_EndOfGame");
		}

		//resume score
		s += languageManager.getText("Text_FinalScore");
		// Teams are numbered 1 to GetNumberOfTeams inclusive. Example, unscored game with 10
		// questions: "Name: 7 / 10"; in an infinite test the second number is the team's
		// GetWhatQuestionIsThisForTheTeam value followed by the Infinite text. Scored tests drop
		// the name and add a total-score line, and campaign tests append "/target" after that.
		for(int i=1; i<=persistent_info.GetNumberOfTeams(); i++)
		{
			s += "\n";
			if(!persistent_info.IsAScoredTest()){
				s += persistent_info.GetTeamName(i);
				s += ": ";
			}
			s += persistent_info.GetPunctuationOfTeam(i);

			if(persistent_info.IsAInfiniteTest()){
				s += " / ";
				s += persistent_info.GetWhatQuestionIsThisForTheTeam(i);
				s += " (" + languageManager.getText("Text_Infinite") + ")";
			}else{
				s += " / ";
				s += persistent_info.GetNumberOfQuestions();
			}
			if(persistent_info.IsAScoredTest()){
				s += "\n";
				s += languageManager.getText("Text_TotalScore");
				s += persistent_info.GetScore ();
			}
			if(persistent_info.IsACampaignTest()){
				s += "/";
				s += persistent_info.CampaignTargetScore();
			}
		}
		s += "\n";
		resumeText.text = s;

		//calculate winner
		s = string.Empty;
		// Team 1 is the starting best and teams 2 onward are compared against it. A strictly
		// higher score clears isAnyTie, so a tie only counts when it equals the current best:
		// scores 5,5,7 set the tie at team 2, then team 3 clears it and wins; scores 7,5,5 give
		// team 1 the win because the two 5s never equal the best.
		if(!persistent_info.IsAScoredTest()){
			bestScore = persistent_info.GetPunctuationOfTeam(1);
			bestScoreTeamId = 1;
			for (int i = 2; i <= persistent_info.GetNumberOfTeams(); i++)
			{
				if(persistent_info.GetPunctuationOfTeam(i)>bestScore){
					bestScore=persistent_info.GetPunctuationOfTeam(i);
					bestScoreTeamId=i;
					isAnyTie=false;
				}else if(persistent_info.GetPunctuationOfTeam(i)==bestScore){
					isAnyTie=true;
				}
			}

			// The new-record sound plays only for a clear winner, not on a tie.
			if(isAnyTie){
				s += languageManager.getText("Text_Tie");
			}else{
				s += languageManager.getText("Text_Winner");
				s += persistent_info.GetTeamName(bestScoreTeamId);
				//new record sound
				sm.PlaySingle(clipNewRecord);
			}

			//End Buttons
			endOfGameButton.SetActive(true);
			frame_EnterYourName.SetActive(false);

		}else{
			// is a scored test!
			// is a campaign test?
			if(persistent_info.IsACampaignTest()){
				// Campaign results never ask for a name; the end button is shown directly.
				classificationText.SetActive(true);
				//do not ask for name, as is guarded in campaign
				frame_EnterYourName.SetActive(false);
				endOfGameButton.SetActive(true);
				//is this campaign end by not making a good score? or is the first time?
				if(persistent_info.GetScore() < persistent_info.CampaignTargetScore()){
					s += languageManager.getText("Text_NiceTry");
					classificationText.GetComponent<Text>().text = languageManager.getText("Text_TargetScoreNotBeat");

					//store first time score?/or best score?
					if(persistent_info.GetCurrentStageScore() < persistent_info.GetScore()){
						SaveCampaignStageTopScore();
					}
				}else{
					//score is higher, good!
					s += languageManager.getText("Text_StageBeat");

					//store first time score?/or best score?
					if(persistent_info.GetCurrentStageScore() < persistent_info.GetScore()){
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Win");

						SaveCampaignStageTopScore();
						//play sound, nice.
						sm.PlaySingle(clipNewRecord);

						//actually won, so reward
						rewardFrame.SetActive(true);
						fr.MakeReward();

					}else{
						//current top score not beated
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_CurrentTopScoreNotBeat");
					}
					//new next stage opened
					persistent_info.UnlockNextStages();
				}

				// Runs after any stage save above, for both the failed and the passed case.
				persistent_info.CheckCampaignNewScore();

			}else if(!persistent_info.IsASpecialTest()){
				//rewards
				rewardFrame.SetActive(true);
				// The reward frame is shown in every case, but MakeReward runs only for scores
				// strictly above 500, so exactly 500 gives nothing.
				if(persistent_info.GetScore() > 500){
					fr.MakeReward();
				}

				//this is a goodScore
				ts = persistent_info.IsThisATopScore();

				// Receives the rank before any name is entered; the name itself is written later
				// by SaveTopScore.
				persistent_info.CheckBestNewScore(ts,persistent_info.GetScore());

				if (ts < 1) {
					//bad, so continue as nothing happens
					s += languageManager.getText("Text_NiceTry");

					//End Buttons
					endOfGameButton.SetActive(true);
					frame_EnterYourName.SetActive(false);

				} else {
					//top score
					//new record sound
					sm.PlaySingle(clipNewRecord);
					
					classificationText.SetActive(true);
					endOfGameButton.SetActive(false);

					// The end button stays hidden while the name frame is shown.
					frame_EnterYourName.SetActive(true);
					// Each rank N shows the Classification text plus the name currently stored
					// under bestScore_N_name, read before SaveTopScore writes the new one; ranks
					// outside 1 to 20 only log.
					if(ts == 20)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_20_name");
					}				
					else if(ts == 19)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_19_name");
					}
					else if(ts == 18)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_18_name");
					}
					else if(ts == 17)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_17_name");
					}
					else if(ts == 16)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_16_name");
					}				
					else if(ts == 15)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_15_name");
					}
					else if(ts == 14)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_14_name");
					}
					else if(ts == 13)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_13_name");
					}
					else if(ts == 12)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_12_name");
					}
					else if(ts == 11)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_11_name");
					}
					else if(ts == 10)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_10_name");
					}
					else if(ts == 9)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_9_name");
					}
					else if(ts == 8)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_8_name");
					}
					else if(ts == 7)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_7_name");
					}
					else if(ts == 6)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_6_name");
					}
					else if(ts == 5)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_5_name");
					}
					else if(ts == 4)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_4_name");
					}
					else if(ts == 3)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_3_name");
					}
					else if(ts == 2)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_2_name");
					}
					else if(ts == 1)
					{
						classificationText.GetComponent<Text>().text = languageManager.getText("Text_Classification")+" "+Configuracion.getScore("bestScore_1_name");
					}
					else
					{
						Debug.Log("error in classification: "+ts);
					}
					
					s += languageManager.getText("Text_Win");			
				}
			}

			
		}

		// Empty for special scored tests, since no branch adds text for them.
		winnerTeamText.text = s;

		persistent_info.CheckAchievementsPostGame();

		//stats
		persistent_info.SaveStatsPostGame();
	}

	/// <summary>
	/// Uses ts from the last ShowEndOfGame, so it must follow that call; it writes the name and
	/// then the current score into rank ts, then saves stats again.
	/// </summary>
	public void SaveTopScore(string _name){

		Debug.Log("Saving Top Score!");
		
		//save data offline
		Configuracion.changeScoreRecursively("bestScore_",ts,"_name",_name);
		Configuracion.changeScoreRecursively("bestScore_",ts,persistent_info.GetScore().ToString());
		
		persistent_info.SaveStatsPostGame();
	}

	private void SaveCampaignStageTopScore(){
		persistent_info.SaveCampaignStageTopScore();

	}

	/// <summary>
	/// Campaign games go to menu 13, all others to menu 1.
	/// </summary>
	public void SetMenuAfterGame(){
		if(persistent_info.IsACampaignTest()){
			mwm.SetMenuAfterGame(13);
		}else{
			mwm.SetMenuAfterGame(1);
		}
	}



}

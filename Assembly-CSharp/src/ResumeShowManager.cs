/*
 * Builds the summary screen shown between quiz questions. ShowResume lists the score of every
 * team, and ShowResumeFor1 shows the single player's score. Both first show a banner ad, pick the
 * continue button's label by whether the first question is next, and show up to four life icons in
 * infinite tests. Every value they display is read from persistent_info, and labels are looked up
 * through languageManager. CheckIfNextQuestionAndContinue then leaves the screen through mwm: it
 * goes to the requested menu, or, when no question is left, marks the test ended and goes to menu
 * 10.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ResumeShowManager : MonoBehaviour {
	
	public PersistentInfo persistent_info;
	public LanguageManager languageManager;
	public MenuWindowManager mwm;
	public GoogleAdsManager ads;
	public Text nextQuestionButton;
	public Text teamName;
	public Text resumeText;
	public Text singlePlayerText;
	
	/// <summary>
	/// Life icons for the multi-team layout; each carries an Animator whose bool "dead" greys the
	/// icon out.
	/// </summary>
	public GameObject live1;
	public GameObject live2;
	public GameObject live3;
	public GameObject live4;
	
	/// <summary>
	/// A second set of life icons used only by the single-player layout in ShowResumeFor1.
	/// </summary>
	public GameObject live1_for1;
	public GameObject live2_for1;
	public GameObject live3_for1;
	public GameObject live4_for1;
	
	/// <summary>
	/// Shown only before the first question of a one-team, infinite, non-special test, after ewm
	/// has loaded the available wildcards.
	/// </summary>
	public GameObject bonusWildcardsCanvas;
	public ExtraWildcardManagement ewm;

    /// <summary>
    /// nextTeam is a 1-based team index; it sets the displayed team name and picks whose lives the
    /// icons show.
    /// </summary>
    public void ShowResume(int nextTeam) {

        string resumeString = string.Empty;

        ads.ShowBanner();

        if (persistent_info.IsThisTheFirstQuestion())
            nextQuestionButton.text = languageManager.getText("Text_FirstQuestion");
        else
            nextQuestionButton.text = languageManager.getText("Text_NextQuestion");

        teamName.text = persistent_info.GetTeamName(nextTeam);
        
        resumeString += languageManager.getText("Text_Score");

        //mostrar marcadores del resto de equipos
        //mostrar cuál de los equipos es el siguiente
        //mostrar cuál de las preguntas es la siguiente

        for (int i = 1; i <= persistent_info.GetNumberOfTeams(); i++) {
            resumeString += "\n";
            resumeString += persistent_info.GetTeamName(i);
            resumeString += ": ";
            resumeString += persistent_info.GetPunctuationOfTeam(i);
            resumeString += " / ";
            resumeString += persistent_info.GetWhatQuestionIsThisForTheTeam(i);
            if (persistent_info.IsAInfiniteTest())
                resumeString += " (" + languageManager.getText("Text_Infinite") + ")";
            else {
                resumeString += " (";
                resumeString += persistent_info.GetNumberOfQuestions();
                resumeString += ")";
            }
        }
        resumeString += "\n";
		resumeText.text = resumeString;

        // All four icons are activated, then marked dead from the top down: with 2 lives, live4
        // and live3 are dead and live2 and live1 stay alive. A count outside 1–4 is only logged,
        // so the animators keep the states from the previous call.
        if (persistent_info.IsAInfiniteTest()) {
            

			live4.SetActive(true);
			live3.SetActive(true);
			live2.SetActive(true);
			live1.SetActive(true);

            switch (persistent_info.GetNumberOfLives(nextTeam)) {
                case 4:
					live4.GetComponent<Animator> ().SetBool ("dead", false);
                    live3.GetComponent<Animator> ().SetBool ("dead", false);
                    live2.GetComponent<Animator> ().SetBool ("dead", false);
                    live1.GetComponent<Animator> ().SetBool ("dead", false);
                    break;
                case 3:
					live4.GetComponent<Animator> ().SetBool ("dead", true);
                    live3.GetComponent<Animator> ().SetBool ("dead", false);
                    live2.GetComponent<Animator> ().SetBool ("dead", false);
                    live1.GetComponent<Animator> ().SetBool ("dead", false);
                    break;
                case 2:
					live4.GetComponent<Animator> ().SetBool ("dead", true);
                    live3.GetComponent<Animator> ().SetBool ("dead", true);
                    live2.GetComponent<Animator> ().SetBool ("dead", false);
                    live1.GetComponent<Animator> ().SetBool ("dead", false);
                    break;
                case 1:
					live4.GetComponent<Animator> ().SetBool ("dead", true);
                    live3.GetComponent<Animator> ().SetBool ("dead", true);
                    live2.GetComponent<Animator> ().SetBool ("dead", true);
                    live1.GetComponent<Animator> ().SetBool ("dead", false);
                    break;
                default:
                    Debug.Log("Number of lives error: " + persistent_info.GetNumberOfLives(nextTeam));
                    break;
            }
        }
        else {
            // Finite tests have no lives, so the icons are hidden.
            live1.SetActive(false);
			live2.SetActive(false);
			live3.SetActive(false);
			live4.SetActive(false);
		}
    }



    /// <summary>
    /// Single-player variant: it always reads team 1 and sets no team name.
    /// </summary>
    public void ShowResumeFor1(){

        string resumeString = string.Empty;

        ads.ShowBanner();

        // "showExtraW" works as a counter kept in the configuration. The wildcard offer can only
        // appear on a first question once the counter exceeds 5. Below that, each first question
        // adds one and saves it: at 5 there is no offer and it becomes 6, so the next first
        // question can offer wildcards. Int32.Parse throws if the stored value is not an integer.
        if (persistent_info.IsThisTheFirstQuestion() && Int32.Parse(Configuracion.getConfig("showExtraW")) > 5){
            if (persistent_info.GetNumberOfTeams() == 1 && persistent_info.IsAInfiniteTest() && !persistent_info.IsASpecialTest()) {
                bonusWildcardsCanvas.SetActive(true);
                ewm.LoadAvaliableWildcards();
            }
            else {
                bonusWildcardsCanvas.SetActive(false);
            }
            nextQuestionButton.text = languageManager.getText("Text_FirstQuestion");
        }
        else{
            if (persistent_info.IsThisTheFirstQuestion()){
                Configuracion.changeConfig("showExtraW", (Int32.Parse(Configuracion.getConfig("showExtraW")) + 1).ToString());
            }
            bonusWildcardsCanvas.SetActive(false);
            nextQuestionButton.text = languageManager.getText("Text_NextQuestion");
        }
        
        resumeString += languageManager.getText("Text_Score");
        
		resumeString += "\n";
		resumeString += persistent_info.GetPunctuationOfTeam(1);
		resumeString += " / ";
		// The question number comes from the single-player counter, not from
		// GetWhatQuestionIsThisForTheTeam.
		resumeString += persistent_info.GetWhatQuestionIsThisFor1Player();
		if (persistent_info.IsAInfiniteTest()){
			resumeString += " (" + languageManager.getText("Text_Infinite") + ")";
			
			//mostrar la puntuación total
			if(persistent_info.IsAScoredTest()){
				resumeString += "\n";
				resumeString += languageManager.getText("Text_TotalScore");
				resumeString += persistent_info.GetScore();
			}
			
			if(persistent_info.IsACampaignTest()){
				resumeString += " / ";
				resumeString += persistent_info.CampaignTargetScore();
				singlePlayerText.text = languageManager.getText("Text_1PlayerCampaign") + " (" + persistent_info.GetCampaignDifficultyString() + ")";
			}
			else{
				// singlePlayerText is changed only in infinite tests; finite tests leave its
				// earlier text.
				singlePlayerText.text = languageManager.getText("Text_1Player");
			}
		}
		else{
			resumeString += " (";
			resumeString += persistent_info.GetNumberOfQuestions();
			resumeString += ")";
		}

        resumeString += "\n";
		resumeText.text = resumeString;
		
        if (persistent_info.IsAInfiniteTest()) {
            
            live4_for1.SetActive(true);
            live3_for1.SetActive(true);
            live2_for1.SetActive(true);
            live1_for1.SetActive(true);

            // Same top-down mapping as in ShowResume, applied to team 1 and the _for1 icons.
            switch (persistent_info.GetNumberOfLives(1)) {
                case 4:
                    live4_for1.GetComponent<Animator>().SetBool("dead", false);
                    live3_for1.GetComponent<Animator>().SetBool("dead", false);
                    live2_for1.GetComponent<Animator>().SetBool("dead", false);
                    live1_for1.GetComponent<Animator>().SetBool("dead", false);
                    break;
                case 3:
                    live4_for1.GetComponent<Animator>().SetBool("dead", true);
                    live3_for1.GetComponent<Animator>().SetBool("dead", false);
                    live2_for1.GetComponent<Animator>().SetBool("dead", false);
                    live1_for1.GetComponent<Animator>().SetBool("dead", false);
                    break;
                case 2:
                    live4_for1.GetComponent<Animator>().SetBool("dead", true);
                    live3_for1.GetComponent<Animator>().SetBool("dead", true);
                    live2_for1.GetComponent<Animator>().SetBool("dead", false);
                    live1_for1.GetComponent<Animator>().SetBool("dead", false);
                    break;
                case 1:
                    live4_for1.GetComponent<Animator>().SetBool("dead", true);
                    live3_for1.GetComponent<Animator>().SetBool("dead", true);
                    live2_for1.GetComponent<Animator>().SetBool("dead", true);
                    live1_for1.GetComponent<Animator>().SetBool("dead", false);
                    break;
                default:
                    Debug.Log("Number of lives error: " + persistent_info.GetNumberOfLives(1));
                    break;
            }
        }
        else {
            live1_for1.SetActive(false);
            live2_for1.SetActive(false);
            live3_for1.SetActive(false);
            live4_for1.SetActive(false);
        }
    }

    /// <summary>
    /// _next is passed straight to ChangeMenu when another question exists. Otherwise the test is
    /// flagged as ended for lack of questions before switching to menu 10.
    /// </summary>
    public void CheckIfNextQuestionAndContinue(int _next){

        if (persistent_info.CheckIfThereIsNextQuestion()){
            mwm.ChangeMenu(_next);
		}else{
            persistent_info.SetEndOfTestNoMoreQuestions();
            mwm.ChangeMenu(10);
        }
    }
}

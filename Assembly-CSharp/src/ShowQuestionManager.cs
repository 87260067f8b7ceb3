/*
 * Runs one quiz question at a time on screen. ShowNewQuestion takes the next question and team
 * from persistent_info, deals the answers at random onto up to four buttons, refreshes wildcard
 * counts and lives, and starts the Timer coroutine. Button clicks go to ManageChosenButton, which
 * judges the pick and updates score, lives and answer statistics through persistent_info, then
 * shows the next button; the timer calls it with 0 when time runs out. The wildcards change state
 * that the timer and the answer check both read (secondsLeft, button availability,
 * theFailIsPrevented). The continue frame lets the current team regain a life with cogs or a
 * video.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every public field is a scene reference assigned in the Inspector; no code here looks them up,
/// so one left unassigned throws a NullReferenceException the first time it is used.
/// </summary>
public class ShowQuestionManager : MonoBehaviour
{

	// INFO

	public PersistentInfo persistent_info;
	public LanguageManager languageManager;
	public LetterFit letterFit;
	public TestCreation tc;
	public SoundsManager sm;
	public DownloadImage di;
	public BigImageQuestion biq;
	public MenuWindowManager mwm;

	/// <summary>
	/// The question on screen; ManageChosenButton reads its difficulty for scoring.
	/// </summary>
	private Question questionToShow;

	// UI INFO

	public Text teamName;
	public GameObject answerButton1;
	public GameObject answerButton2;
	public GameObject answerButton3;
	public GameObject answerButton4;
	public Text questionText;
	public Text questionTextImage;
	public GameObject questionImage;
	public Text answer1Text;
	public Text answer2Text;
	public Text answer3Text;
	public Text answer4Text;
	public Button b1;
	public Button b2;
	public Button b3;
	public Button b4;
	public Text timeCounterText;
	public Image imageButton1;
	public Image imageButton2;
	public Image imageButton3;
	public Image imageButton4;
	public Image backGround;
	public GameObject nextButton;
	public GameObject scoreText;
	public GameObject streakBonusText;
	public GameObject notWildcardBonusText;
	public GameObject timeBonusText;
	public GameObject wildcard1Button;
	public GameObject wildcard2Button;
	public GameObject wildcard3Button;
	public GameObject wildcard4Button;
	public GameObject wildcard1Amount;
	public GameObject wildcard2Amount;
	public GameObject wildcard3Amount;
	public GameObject wildcard4Amount;
	public Text text_wildcard1Amount;
	public Text text_wildcard2Amount;
	public Text text_wildcard3Amount;
	public Text text_wildcard4Amount;
	public GameObject life1;
	public GameObject life2;
	public GameObject life3;
	public GameObject life4;
	public GameObject continueFrame;
	public Text text_cogForPlaying;
	public Text text_currentCogs;
	public Button button_cogs;
	public Button button_video;
	public Image image_button_video;

	// SOUND
	public AudioClip clipCorrectAnswer;
	public AudioClip clipDifficultAnswer;
	public AudioClip clipStandarAnswer;
	public AudioClip clipFoolAnswer;
	public AudioClip clipNoTimeLeft;

	// INTERN VARIABLES
	private int correctAnswerButton;
	private int difficultAnswerButton;
	private int standarAnswerButton;
	private int foolAnswerButton;

	/// <summary>
	/// Set by ShowNewQuestion to 2, 3 or 4; decides which buttons are shown and which answers are
	/// dealt.
	/// </summary>
	private int numberOfAnswers;
	private bool isAInfiniteTest;
	/// <summary>
	/// Local copy of the team's lives. It is loaded only for infinite tests and decremented here
	/// alongside persistent_info, so ManageLives can redraw without asking again.
	/// </summary>
	private int numberOfLives;

	/// <summary>
	/// Set by any wildcard push and cleared for each question; it feeds the score calculation and
	/// hides the no-wildcard bonus.
	/// </summary>
	private bool wildcardUsed;

	/// <summary>
	/// maxSeconds is the full time for the question and secondsLeft the live countdown. Wildcard 1
	/// can push secondsLeft above maxSeconds.
	/// </summary>
	private float maxSeconds;
	private float secondsLeft;
	/// <summary>
	/// Raised when the question is settled; Timer checks it to exit without reporting a timeout.
	/// </summary>
	private bool stopTimer;
	/// <summary>
	/// Kept so the running Timer instance can be passed to StopCoroutine when a question is
	/// skipped.
	/// </summary>
	private IEnumerator currentTimer;

	/// <summary>
	/// Set by wildcard 4. While true, one wrong pick only disables that button instead of ending
	/// the question.
	/// </summary>
	private bool theFailIsPrevented;

	/// <summary>
	/// Resets the screen for a new question, then fills it. It returns early when persistent_info
	/// has no question left. Image questions whose picture isn't downloaded yet are skipped, and
	/// the next one is shown at once.
	/// </summary>
	public void ShowNewQuestion()
	{
		bool goodToGo = true;

		theFailIsPrevented = false;

		List<int> answersToUse = new List<int>();
		int answersCounter = 0;

		// Buttons and colours are reset first, because the last question may have disabled or
		// recoloured them through wildcard 2 or the answer reveal.
		b1.interactable = true;
		b2.interactable = true;
		b3.interactable = true;
		b4.interactable = true;

		timeCounterText.color = new Color32(124, 124, 124, 255);
		backGround.color = new Color32(124, 124, 124, 255);

		timeCounterText.color = new Color32(5, 0, 45, 255);
		imageButton1.color = new Color32(5, 0, 45, 255);
		imageButton2.color = new Color32(5, 0, 45, 255);
		imageButton3.color = new Color32(5, 0, 45, 255);
		imageButton4.color = new Color32(5, 0, 45, 255);

		// Wildcard buttons were hidden when the last question was answered; they are shown again
		// here and enabled below only when the team still has some left.
		wildcardUsed = false;

		wildcard1Button.SetActive (true);
		wildcard2Button.SetActive (true);
		wildcard3Button.SetActive (true);
		wildcard4Button.SetActive (true);
		wildcard1Amount.SetActive (true);
		wildcard2Amount.SetActive (true);
		wildcard3Amount.SetActive (true);
		wildcard4Amount.SetActive (true);

		if (!persistent_info.IsASpecialTest ())
			continueFrame.SetActive (false);

		nextButton.SetActive (false);
		scoreText.SetActive (false);
		streakBonusText.SetActive (false);
		notWildcardBonusText.SetActive (false);
		timeBonusText.SetActive (false);

		// The timer starts before the image check, so a skipped image question must stop it again
		// below.
		numberOfAnswers = persistent_info.GetNumberOfAnswer ();
		questionToShow = persistent_info.GetNextQuestion();
		// No question is left to ask: the test has already ended.
		if (questionToShow == null)
			return;
		int team = persistent_info.GetNextTeam();
		isAInfiniteTest = persistent_info.IsAInfiniteTest();
		if (isAInfiniteTest)
			numberOfLives = persistent_info.GetNumberOfLives (team);

		maxSeconds = persistent_info.GetSecondsForQuestion();
		secondsLeft = maxSeconds;
		stopTimer = false;
		// A fresh enumerator is made each time so currentTimer always refers to this question's
		// timer.
		currentTimer = Timer();
		StartCoroutine(currentTimer);

		teamName.text = persistent_info.GetTeamName(team);

		text_wildcard1Amount.text = (persistent_info.GetAmountWildcard(1, team).ToString());
		// Counts are compared as text: a team with "0" of a wildcard gets a disabled button, and
		// any other count enables it.
		if (text_wildcard1Amount.text == "0")
			wildcard1Button.GetComponent<Button>().interactable = false;
		else
			wildcard1Button.GetComponent<Button>().interactable = true;
		text_wildcard2Amount.text = (persistent_info.GetAmountWildcard(2, team).ToString());
		if (text_wildcard2Amount.text == "0")
			wildcard2Button.GetComponent<Button>().interactable = false;
		else
			wildcard2Button.GetComponent<Button>().interactable = true;
		text_wildcard3Amount.text = (persistent_info.GetAmountWildcard(3, team).ToString());
		if (text_wildcard3Amount.text == "0")
			wildcard3Button.GetComponent<Button>().interactable = false;
		else
			wildcard3Button.GetComponent<Button>().interactable = true;
		text_wildcard4Amount.text = (persistent_info.GetAmountWildcard(4, team).ToString());
		if (text_wildcard4Amount.text == "0")
			wildcard4Button.GetComponent<Button>().interactable = false;
		else
			wildcard4Button.GetComponent<Button>().interactable = true;
	
		ManageLives ();

		string qst = questionToShow.GetQuestion ();
		// A leading '*' marks an image question. Splitting a string that starts with '*' gives an
		// empty first part, so parts[2] is the text after the second asterisk; for "*a*Who is
		// this?" parts[2] is "Who is this?".
		if (qst[0] == '*') {
            questionText.text = string.Empty;
            qst.TrimStart('*');
            var parts = qst.Split('*');

			questionImage.SetActive(true);
			questionTextImage.text = parts[2];

            // The image in the shown branch was fetched earlier. DownloadNextImage runs in both
            // branches to prepare the picture for the next image question.
            if (di.ImageReady())
            {
                questionImage.GetComponent<Image>().sprite = di.GetQuestionImage();
                di.DownloadNextImage();
            }
            else
            {
                di.DownloadNextImage();

                // With no image ready, the question is dropped. Its timer is stopped first so it
                // cannot later report a timeout. Then either the next question is shown (a
                // recursive call that fills the screen itself) or menu 10 opens.
                StopCoroutine(currentTimer);
                tc.SkipQuestion();
                if (tc.IsThereMoreQuestions())
                        ShowNewQuestion();
                else
                        mwm.ChangeMenu(10);

                // Keeps this outer call from overwriting the answers that the recursive call has
                // already placed.
                goodToGo = false;
            }

		}
		else {
            questionTextImage.text = string.Empty;
			questionImage.SetActive (false);
			questionText.text = questionToShow.GetQuestion ();
		}

		if (goodToGo) {

			Debug.Log ("Number of Answers: " + numberOfAnswers);
			Debug.Log ("Question to show: " + questionToShow.ToString());

			// Two answers use buttons 1 and 3 only; three use 1 to 3. Any other count logs an
			// error and leaves answersToUse empty, so no answers are dealt.
			if (numberOfAnswers == 2) {
				answerButton2.SetActive (false);
				answerButton4.SetActive (false);
				answersToUse.Add (1);
				answersToUse.Add (3);
			} else if (numberOfAnswers == 3) {
				answerButton2.SetActive (true);
				answerButton4.SetActive (false);
				answersToUse.Add (1);
				answersToUse.Add (2);
				answersToUse.Add (3);
			} else if (numberOfAnswers == 4) {
				answerButton2.SetActive (true);
				answerButton4.SetActive (true);
				answersToUse.Add (1);
				answersToUse.Add (2);
				answersToUse.Add (3);
				answersToUse.Add (4);
			} else
				Debug.Log ("Error in Number of answers: " + numberOfAnswers);

			// Deals answers in a fixed order onto random buttons: the first button drawn gets the
			// correct answer, then difficult, standard and fool. Random.Range with ints excludes
			// the upper bound, so each draw picks one of the remaining buttons. With 2 answers
			// only correct and difficult are placed, which means there is no wrong answer beyond
			// the difficult one.
			while (answersToUse.Count > 0) {
			
				int buttonToUse = Random.Range (0, answersToUse.Count);
				int buttonToManage = answersToUse [buttonToUse];
				answersToUse.Remove (buttonToManage);

				if (answersCounter == 0) {
					if (buttonToManage == 1) {
						answer1Text.text = questionToShow.GetAnswerCorrect ();
						correctAnswerButton = 1;
					} else if (buttonToManage == 2) {
						answer2Text.text = questionToShow.GetAnswerCorrect ();
						correctAnswerButton = 2;
					} else if (buttonToManage == 3) {
						answer3Text.text = questionToShow.GetAnswerCorrect ();
						correctAnswerButton = 3;
					} else if (buttonToManage == 4) {
						answer4Text.text = questionToShow.GetAnswerCorrect ();
						correctAnswerButton = 4;
					}
				}

				if (answersCounter == 1) {
					if (buttonToManage == 1) {
						answer1Text.text = questionToShow.GetAnswerDifficult ();
						difficultAnswerButton = 1;
					} else if (buttonToManage == 2) {
						answer2Text.text = questionToShow.GetAnswerDifficult ();
						difficultAnswerButton = 2;
					} else if (buttonToManage == 3) {
						answer3Text.text = questionToShow.GetAnswerDifficult ();
						difficultAnswerButton = 3;
					} else if (buttonToManage == 4) {
						answer4Text.text = questionToShow.GetAnswerDifficult ();
						difficultAnswerButton = 4;
					}
				}

				if (answersCounter == 2) {
					if (buttonToManage == 1) {
						answer1Text.text = questionToShow.GetAnswerStandar ();
						standarAnswerButton = 1;
					} else if (buttonToManage == 2) {
						answer2Text.text = questionToShow.GetAnswerStandar ();
						standarAnswerButton = 2;
					} else if (buttonToManage == 3) {
						answer3Text.text = questionToShow.GetAnswerStandar ();
						standarAnswerButton = 3;
					} else if (buttonToManage == 4) {
						answer4Text.text = questionToShow.GetAnswerStandar ();
						standarAnswerButton = 4;
					}
				}

				if (answersCounter == 3) {
					if (buttonToManage == 1) {
						answer1Text.text = questionToShow.GetAnswerFool ();
						foolAnswerButton = 1;
					} else if (buttonToManage == 2) {
						answer2Text.text = questionToShow.GetAnswerFool ();
						foolAnswerButton = 2;
					} else if (buttonToManage == 3) {
						answer3Text.text = questionToShow.GetAnswerFool ();
						foolAnswerButton = 3;
					} else if (buttonToManage == 4) {
						answer4Text.text = questionToShow.GetAnswerFool ();
						foolAnswerButton = 4;
					}
				}

				answersCounter++;
				if (answersCounter > 5)
					break;
			}

			// Runs after all texts are set so font sizes fit the final answers.
			letterFit.ResizeLetterAnswers (numberOfAnswers);

		}

	}

	/// <summary>
	/// Shows the four life icons only in infinite tests. Lives are lost from the top down: with
	/// numberOfLives 2, life4 and life3 get "dead" set true while life2 and life1 stay alive.
	/// Counts outside 0 to 4 only log.
	/// </summary>
	private void ManageLives()
	{
		if (isAInfiniteTest) {
			life4.SetActive (true);
			life3.SetActive (true);
			life2.SetActive (true);
			life1.SetActive (true);

			switch (numberOfLives) {
			case 4:
				life4.GetComponent<Animator> ().SetBool ("dead", false);
				life3.GetComponent<Animator> ().SetBool ("dead", false);
				life2.GetComponent<Animator> ().SetBool ("dead", false);
				life1.GetComponent<Animator> ().SetBool ("dead", false);
				break;
			case 3:
				life4.GetComponent<Animator> ().SetBool ("dead", true);
				life3.GetComponent<Animator> ().SetBool ("dead", false);
				life2.GetComponent<Animator> ().SetBool ("dead", false);
				life1.GetComponent<Animator> ().SetBool ("dead", false);
				break;
			case 2:
				life4.GetComponent<Animator> ().SetBool ("dead", true);
				life3.GetComponent<Animator> ().SetBool ("dead", true);
				life2.GetComponent<Animator> ().SetBool ("dead", false);
				life1.GetComponent<Animator> ().SetBool ("dead", false);
				break;
			case 1:
				life4.GetComponent<Animator> ().SetBool ("dead", true);
				life3.GetComponent<Animator> ().SetBool ("dead", true);
				life2.GetComponent<Animator> ().SetBool ("dead", true);
				life1.GetComponent<Animator> ().SetBool ("dead", false);
				break;
			case 0:
				life4.GetComponent<Animator> ().SetBool ("dead", true);
				life3.GetComponent<Animator> ().SetBool ("dead", true);
				life2.GetComponent<Animator> ().SetBool ("dead", true);
				life1.GetComponent<Animator> ().SetBool ("dead", true);
				break;
			default:
				Debug.Log ("Number of lives error: " + numberOfLives);
				break;
			}
		} else {
			life1.SetActive (false);
			life2.SetActive (false);
			life3.SetActive (false);
			life4.SetActive (false);
		}
	}

	/// <summary>
	/// Records the use for the current team through SetAmountWildcard and reads the amount back to
	/// refresh the label. The button is then disabled, so each wildcard works at most once per
	/// question.
	/// </summary>
	public void WildcardButtonPush(int _button)
	{
		wildcardUsed = true;
		switch (_button) {
		case 1:
			persistent_info.SetAmountWildcard (1, persistent_info.GetNextTeam ());
			text_wildcard1Amount.text = (persistent_info.GetAmountWildcard(1, persistent_info.GetNextTeam()).ToString());
			wildcard1Button.GetComponent<Button> ().interactable = false;
			ManageWildcard1 ();
			break;
		case 2:
			persistent_info.SetAmountWildcard (2, persistent_info.GetNextTeam ());
			text_wildcard2Amount.text = (persistent_info.GetAmountWildcard(2, persistent_info.GetNextTeam()).ToString());
			wildcard2Button.GetComponent<Button> ().interactable = false;
			ManageWildcard2 ();
			break;
		case 3:
			persistent_info.SetAmountWildcard (3, persistent_info.GetNextTeam ());
			text_wildcard3Amount.text = (persistent_info.GetAmountWildcard(3, persistent_info.GetNextTeam()).ToString());
			wildcard3Button.GetComponent<Button> ().interactable = false;
			ManageWildcard3 ();
			break;
		case 4:
			persistent_info.SetAmountWildcard (4, persistent_info.GetNextTeam ());
			text_wildcard4Amount.text = (persistent_info.GetAmountWildcard(4, persistent_info.GetNextTeam()).ToString());
			wildcard4Button.GetComponent<Button> ().interactable = false;
			ManageWildcard4 ();
			break;
		default :
			Debug.Log ("Wildcard button error: " + _button);
			break;
		}
	}

	// ADD 30s in the timer
	public void ManageWildcard1()
	{
		// Can raise secondsLeft above maxSeconds; SetTextColor clamps the ratio for that case.
		secondsLeft = secondsLeft + 30;
	}

	// REMOVE the fool answer (4 answers) and the standar answer (3 or 4 answers)
	public void ManageWildcard2()
	{
		
		// With 4 answers both fool and standard buttons are greyed out, leaving correct and
		// difficult; with 3 only standard goes; with 2 nothing changes.
		if (numberOfAnswers == 4) {
			switch (foolAnswerButton) {
			case 1:
				b1.interactable = false;
				imageButton1.color = new Color32(124, 124, 124, 200);
				break;
			case 2:
				b2.interactable = false;
				imageButton2.color = new Color32(124, 124, 124, 200);
				break;
			case 3:
				b3.interactable = false;
				imageButton3.color = new Color32(124, 124, 124, 200);
				break;
			case 4:
				b4.interactable = false;
				imageButton4.color = new Color32(124, 124, 124, 200);
				break;
			default:
				Debug.Log ("Button number error: " + standarAnswerButton);
				break;
			}

		}

		if (numberOfAnswers > 2) {
			switch (standarAnswerButton) {
			case 1:
				b1.interactable = false;
				imageButton1.color = new Color32(124, 124, 124, 200);
				break;
			case 2:
				b2.interactable = false;
				imageButton2.color = new Color32(124, 124, 124, 200);
				break;
			case 3:
				b3.interactable = false;
				imageButton3.color = new Color32(124, 124, 124, 200);
				break;
			case 4:
				b4.interactable = false;
				imageButton4.color = new Color32(124, 124, 124, 200);
				break;
			default:
				Debug.Log ("Button number error: " + foolAnswerButton);
				break;
			}
		}
	}

	// SKIP the current question
	public void ManageWildcard3()
	{
        // Both the flag and StopCoroutine are used so no timeout fires for the skipped question;
        // ShowNewQuestion then starts a new timer.
        stopTimer = true;
        StopCoroutine(currentTimer);

        tc.SkipQuestion();
        if (tc.IsThereMoreQuestions())
            ShowNewQuestion();
        else
            mwm.ChangeMenu(10);
	}

	public void ManageWildcard4()
	{
		// Consumed by the next wrong pick in ManageChosenButton. Timer clears it before a timeout,
		// so it never saves a team from running out of time.
		theFailIsPrevented = true;
	}

	/// <summary>
	/// Button numbers 1 to 4 are clicks and 0 is a timeout from Timer. A wrong pick while
	/// theFailIsPrevented is set falls to the last branch: it uses up the protection, greys out
	/// that button, and leaves the timer running. Otherwise the question ends with a correct,
	/// timeout or wrong outcome, and each is reported to HowTheAnswerWasAnsweredManagement as 1, 0
	/// or -1.
	/// </summary>
	public void ManageChosenButton(int _chosenButton)
	{

		if (_chosenButton == correctAnswerButton || theFailIsPrevented == false) {
			// Stops the timer at its next tick without a timeout, and disables every button so no
			// second answer is counted.
			stopTimer = true;

			b1.interactable = false;
			b2.interactable = false;
			b3.interactable = false;
			b4.interactable = false;

			if (_chosenButton == correctAnswerButton) {

				timeCounterText.text = languageManager.getText ("Text_Correct");
				timeCounterText.color = new Color32 (66, 163, 91, 255);
				backGround.color = new Color32 (66, 163, 91, 255);
				timeCounterText.color = new Color32 (255, 255, 255, 255);

				persistent_info.IncreasePunctuationOfTeam (persistent_info.GetNextTeam ());

				sm.PlaySingle (clipCorrectAnswer);

				if (persistent_info.IsAScoredTest ()) {

					int score = 0;

					// The time bonus needs more than 90% of the time left; with maxSeconds 30 the
					// team must answer with more than 27 seconds remaining.
					if (secondsLeft > (0.9 * maxSeconds)) {
						score = persistent_info.QuestionScoreCalculationAndSave (true, true, wildcardUsed, (int)secondsLeft, questionToShow.GetQuestionDifficulty ());
						timeBonusText.SetActive (true);
						timeBonusText.GetComponent<Text> ().text = languageManager.getText ("Text_BonusTime");
					} else {
						score = persistent_info.QuestionScoreCalculationAndSave (true, false, wildcardUsed, (int)secondsLeft, questionToShow.GetQuestionDifficulty ());
					}

					scoreText.SetActive (true);
					scoreText.GetComponent<Text> ().color = new Color32 (3, 137, 0, 255);
					scoreText.GetComponent<Text> ().text = "+ " + score + " points!";



					// IsStreakBonus is shown as the added amount, so any positive value both shows
					// the text and is put in it.
					if (persistent_info.IsStreakBonus () > 0) {
						streakBonusText.SetActive (true);
						streakBonusText.GetComponent<Text> ().text = languageManager.getText ("Text_BonusStreak") + " (+" + persistent_info.IsStreakBonus () + ")";
					}

					if (!wildcardUsed) {
						notWildcardBonusText.SetActive (true);
						notWildcardBonusText.GetComponent<Text> ().text = languageManager.getText ("Text_BonusNotWildcard") + " (+5)";
					}

				}

				persistent_info.HowTheAnswerWasAnsweredManagement (1);
			} else if (_chosenButton == 0) {
				// A timeout can happen while the enlarged image is open, so it is closed before
				// the result is shown.
				biq.CloseBigImage ();

				timeCounterText.text = languageManager.getText ("Text_TimeOver");
				backGround.color = new Color32 (208, 96, 96, 255);
				timeCounterText.color = new Color32 (222, 0, 0, 255);

				if (correctAnswerButton == 1)
					imageButton1.color = new Color32 (3, 137, 0, 255);
				else if (correctAnswerButton == 2)
					imageButton2.color = new Color32 (3, 137, 0, 255);
				else if (correctAnswerButton == 3)
					imageButton3.color = new Color32 (3, 137, 0, 255);
				else if (correctAnswerButton == 4)
					imageButton4.color = new Color32 (3, 137, 0, 255);
				else
					Debug.Log ("Error in correc answer button: " + correctAnswerButton);

				// Timeouts and wrong answers each cost a life in infinite tests, both in
				// persistent_info and in the local counter that ManageLives draws from.
				if (persistent_info.IsAInfiniteTest ()) {
					persistent_info.DecreaseNumberOfLives (persistent_info.GetNextTeam ());
					numberOfLives = numberOfLives - 1;
					ManageLives ();
				}

				if (persistent_info.IsAScoredTest ()) {
					// A failed answer is still saved, with zero points and no bonuses, so the
					// scoring in persistent_info sees every question.
					persistent_info.QuestionScoreCalculationAndSave (false, false, false, 0, 0);

					scoreText.SetActive (true);
					scoreText.GetComponent<Text> ().color = new Color32 (255, 0, 0, 255);
					scoreText.GetComponent<Text> ().text = "+ " + 0 + " points!";
				}

				persistent_info.HowTheAnswerWasAnsweredManagement (0);

			} else {
				timeCounterText.text = languageManager.getText ("Text_Incorrect");
				backGround.color = new Color32 (208, 96, 96, 255);
				timeCounterText.color = new Color32 (222, 0, 0, 255);

				if (_chosenButton == 1)
					imageButton1.color = new Color32 (220, 0, 20, 255);
				else if (_chosenButton == 2)
					imageButton2.color = new Color32 (220, 0, 20, 255);
				else if (_chosenButton == 3)
					imageButton3.color = new Color32 (220, 0, 20, 255);
				else if (_chosenButton == 4)
					imageButton4.color = new Color32 (220, 0, 20, 255);
				else
					Debug.Log ("Error in chosen button: " + _chosenButton);

				// The wrong-answer sound depends on which kind of answer was picked.
				if (_chosenButton == difficultAnswerButton)
					sm.PlaySingle (clipDifficultAnswer);
				else if (_chosenButton == standarAnswerButton)
					sm.PlaySingle (clipStandarAnswer);
				else if (_chosenButton == foolAnswerButton)
					sm.PlaySingle (clipFoolAnswer);

				if (persistent_info.IsAInfiniteTest ()) {
					persistent_info.DecreaseNumberOfLives (persistent_info.GetNextTeam ());
					numberOfLives = numberOfLives - 1;
					ManageLives ();
				}

				if (persistent_info.IsAScoredTest ()) {
					persistent_info.QuestionScoreCalculationAndSave (false, false, false, 0, 0);

					scoreText.SetActive (true);
					scoreText.GetComponent<Text> ().color = new Color32 (255, 0, 0, 255);
					scoreText.GetComponent<Text> ().text = "+ " + 0 + " points!";
				}

				persistent_info.HowTheAnswerWasAnsweredManagement (-1);
			}

			// After any outcome the correct button is shown in green, even if the timeout branch
			// already coloured it.
			if (correctAnswerButton == 1)
				imageButton1.color = new Color32 (3, 137, 0, 255);
			else if (correctAnswerButton == 2)
				imageButton2.color = new Color32 (3, 137, 0, 255);
			else if (correctAnswerButton == 3)
				imageButton3.color = new Color32 (3, 137, 0, 255);
			else if (correctAnswerButton == 4)
				imageButton4.color = new Color32 (3, 137, 0, 255);
			else
				Debug.Log ("Error in correct answer button: " + correctAnswerButton);

			// Wildcards are hidden once the question is settled, and nextButton is the only way
			// on; ShowNewQuestion brings them back.
			wildcard1Button.SetActive (false);
			wildcard2Button.SetActive (false);
			wildcard3Button.SetActive (false);
			wildcard4Button.SetActive (false);
			wildcard1Amount.SetActive (false);
			wildcard2Amount.SetActive (false);
			wildcard3Amount.SetActive (false);
			wildcard4Amount.SetActive (false);

			nextButton.SetActive (true);
		} else {
			theFailIsPrevented = false;
			if (_chosenButton == 1) {
				imageButton1.color = new Color32 (220, 0, 20, 255);
				b1.interactable = false;
			} else if (_chosenButton == 2) {
				imageButton2.color = new Color32 (220, 0, 20, 255);
				b2.interactable = false;
			} else if (_chosenButton == 3) {
				imageButton3.color = new Color32 (220, 0, 20, 255);
				b3.interactable = false;
			} else if (_chosenButton == 4) {
				imageButton4.color = new Color32 (220, 0, 20, 255);
				b4.interactable = false;
			} else
				Debug.Log ("Error in chosen button: " + _chosenButton);
		}


	}

	/// <summary>
	/// Fills the continue frame. The video button is enabled only when persistent_info reports a
	/// video available. The cog button is enabled when the cost fits the stored "cog" config value;
	/// with a cost of 10 and a stored "12" it is enabled and the balance shows in dark text. The
	/// stored value is read with int.Parse, which throws on non-numeric text.
	/// </summary>
	public void ShowContinueFrame()
	{
		continueFrame.SetActive (true);

		text_cogForPlaying.text = persistent_info.GetNumberOfCogsForContinue () + " " + languageManager.getText ("Text_Cognitios");
		text_currentCogs.text = Configuracion.getConfig ("cog");

		if (persistent_info.CheckIfVideoAvaliable ("VIDEO_ZONE_ID_PLACEHOLDER")) {
			button_video.interactable = true;
			image_button_video.color = new Color32 (9, 255, 0, 255);
		} else {
			button_video.interactable = false;
			image_button_video.color = new Color32 (255, 0, 0, 38);
		}

		if (persistent_info.GetNumberOfCogsForContinue () <= int.Parse (Configuracion.getConfig ("cog"))) {
			button_cogs.interactable = true;
			text_currentCogs.color = new Color32 (5, 0, 45, 255);
		} else {
			button_cogs.interactable = false;
			text_currentCogs.color = new Color32 (255, 0, 0, 255);
		}
    }

	/// <summary>
	/// Adds a life, raises the cog cost for the next continue, and moves on through TestCreation.
	/// </summary>
	public void ManageContinueFrameContinueCogButton()
	{
		persistent_info.IncreaseNumberOfLives (persistent_info.GetNextTeam ());
		persistent_info.IncreaseNumberOfCogsForContinue ();
		tc.ManageNextQuestion ();
	}

	/// <summary>
	/// The video is requested; once it closes, the life is granted only if it was watched to the
	/// end, and the next question starts (without the life, the continue frame shows again).
	/// </summary>
	public void ManageContinueFrameContinueVideoButton()
	{
		persistent_info.PlayAVideoContinue ("VIDEO_ZONE_ID_PLACEHOLDER", (bool watched) => {
			if (watched)
				persistent_info.IncreaseNumberOfLives (persistent_info.GetNextTeam ());
			tc.ManageNextQuestion ();
		});
	}

	/// <summary>
	/// Leaves the frame without restoring a life, through a TestCreation path that is different
	/// from the continue buttons.
	/// </summary>
	public void ManageContinueFrameExitButton()
	{
		tc.ManageNextQuestionWithoutContinue ();
	}

	/// <summary>
	/// Ticks once per second: it shows the time, waits, then decrements, so maxSeconds 10 displays
	/// 10 down to 0 before the loop ends at -1. The exclamation marks follow the remaining share of
	/// time; with maxSeconds 20 and 4 left the ratio is 0.2 and "4!!!" is shown. Once stopTimer is
	/// set, the loop exits at the next check without reporting a timeout.
	/// </summary>
	IEnumerator Timer()
	{
		string textTimer = "";
		while (secondsLeft >= 0)
		{
			if (!stopTimer)
			{
				SetTextColor(secondsLeft / maxSeconds);

				textTimer = "";
				textTimer += secondsLeft;

				if (secondsLeft / maxSeconds < 0.05)
					textTimer += "!!!!";
				else if (secondsLeft / maxSeconds < 0.25)
					textTimer += "!!!";
				else if (secondsLeft / maxSeconds < 0.5)
					textTimer += "!!";
				else if (secondsLeft / maxSeconds < 0.75)
					textTimer += "!";

				// Plays the warning sound only when the count lands exactly on 5.
				if (secondsLeft == 5)
					sm.PlaySingle (clipNoTimeLeft);

				timeCounterText.text = textTimer;
				yield return new WaitForSeconds(1);
				secondsLeft--;
			}
			else
				secondsLeft = -1;
		}

		if (!stopTimer)
		{
			// Clears wildcard 4 so that ManageChosenButton(0) takes the timeout branch instead of
			// being treated as a prevented fail.
			theFailIsPrevented = false;
			ManageChosenButton (0);
		}
	}

	/// <summary>
	/// Fades the timer text from white to red as time runs out: green and blue are 255 times the
	/// remaining share, so 0.5 gives (255, 127, 127). Clamping at 1 keeps the byte cast from going
	/// past 255 after extra seconds are added.
	/// </summary>
	void SetTextColor(float percent)
	{
		if (percent > 1)
			percent = 1;

		timeCounterText.color = new Color32 (255, (byte)(255*percent), (byte)(255*percent), 255);
	}
}

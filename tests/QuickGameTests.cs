/*
 * Tests that play quick games end to end through typed commands: a one-player game down to
 * entering a top score name, the four wildcards and the time-out, and two-team games ending in a
 * win or a tie. StartQuick opens a fresh scene and goes through the menus up to the first
 * question. CorrectButton reads the shown question's private data by reflection to find which
 * button holds the right answer. Answer uses it to pick right or wrong and then presses next.
 * Changes that outlast a test, such as the skipped-video flag, are reset in finally blocks.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class QuickGameTests
{
	// The button that holds the shown question's correct answer, found through the question's data.
	internal static int CorrectButton()
	{
		ShowQuestionManager sqm = Game.Get<ShowQuestionManager>();
		// questionToShow is private, so it is read by reflection; a renamed field would make this
		// throw.
		Question question = (Question)typeof(ShowQuestionManager).GetField("questionToShow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sqm);
		Text[] answers = { sqm.answer1Text, sqm.answer2Text, sqm.answer3Text, sqm.answer4Text };
		// FindIndex gives -1 when no label matches, which would make the result 0.
		return Array.FindIndex(answers, a => a.text == question.GetAnswerCorrect()) + 1;
	}

	// Answers the shown question right or wrong, then presses the game's next button.
	internal static void Answer(bool right)
	{
		int correct = CorrectButton();
		// correct % 4 + 1 always names another button in 1 to 4: correct 4 gives 1, correct 2
		// gives 3.
		Game.Do("click ShowQuestionManager ManageChosenButton " + (right ? correct : correct % 4 + 1), "click TestCreation ManageNextQuestion");
	}

	static void StartQuick(int players)
	{
		Game.Start();
		Game.Do("click MenuWindowManager ChangeMenu 2", "click CategorySelectorController TypeOfTest " + players, "click MenuWindowManager ChangeMenu 12",
			"click CategorySelectorController CheckCategories", "click CategorySelectorController CheckDifficulty 4");
	}

	[Fact]
	public void OnePlayerGameRunsFromCategoriesToTheTopScoreName()
	{
		// A score has to beat the 20th entry to enter the table, so setting it to 0 lets any
		// positive score in.
		Configuracion.changeScore("bestScore_20", "0");
		StartQuick(1);
		PersistentInfo pi = Game.Get<PersistentInfo>();
		ShowQuestionManager sqm = Game.Get<ShowQuestionManager>();
		Game.Do("click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
		Assert.True(Game.Screen("gameCanvas").activeSelf);
		Assert.Contains("questionText: ", Game.Show());

		Answer(true);
		int score = pi.GetScore();
		Assert.True(score > 0);
		Assert.Equal(4, pi.GetNumberOfLives(1));
		// Each wrong answer takes one life, from 3 down to 0; at none left, the continue frame
		// appears and the score stays as it was.
		for (int lives = 3; lives >= 0; lives--) {
			Game.Do("click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
			Answer(false);
			Assert.Equal(lives, pi.GetNumberOfLives(1));
		}
		Assert.True(sqm.continueFrame.activeSelf);
		Assert.Equal(score, pi.GetScore());

		AdColony.VideosSkipped = true; // a skipped continue video gives no life
		try {
			Game.Do("click ShowQuestionManager ManageContinueFrameContinueVideoButton");
		} finally {
			// Reset even if the click throws, so later tests get played videos.
			AdColony.VideosSkipped = false;
		}
		Assert.Equal(0, pi.GetNumberOfLives(1));
		Assert.True(sqm.continueFrame.activeSelf);

		Game.Do("click ShowQuestionManager ManageContinueFrameExitButton");
		EndOfGameShowManager eog = Game.Screen("endOfGameCanvas").GetComponent<EndOfGameShowManager>();
		Assert.True(Game.Screen("endOfGameCanvas").activeSelf);
		Assert.True(eog.frame_EnterYourName.activeSelf);
		// The end button stays hidden until a valid name has been entered.
		Assert.False(eog.endOfGameButton.activeSelf);

		EnterNameTopScoreManager names = Game.Get<EnterNameTopScoreManager>();
		// An empty name and a 16-letter name each give their own error and keep the end screen;
		// only "Ana" moves on.
		Game.Do("type nameInput ", "click EnterNameTopScoreManager NameChecker @nameInput");
		Assert.Equal(LanguageManager.getString("Text_ErrorNameNull"), names.errorNameText.text);
		Game.Do("type nameInput ABCDEFGHIJKLMNOP", "click EnterNameTopScoreManager NameChecker @nameInput");
		Assert.Equal(LanguageManager.getString("Text_ErrorNameLong"), names.errorNameText.text);
		Assert.True(Game.Screen("endOfGameCanvas").activeSelf);
		Game.Do("type nameInput Ana", "click EnterNameTopScoreManager NameChecker @nameInput");
		Assert.True(Game.Screen("personalADCanvas").activeSelf);

		Game.Do("click MenuWindowManager ChangeMenu 8");
		// The top score list shows the new entry as " - score: name".
		Assert.Contains(" - " + score + ": Ana\n", Game.Get<BestScoresManager>().Text_BestScoresShown.text);
	}

	[Fact]
	public void WildcardsHelpOncePerQuestionAndATimeoutTakesALife()
	{
		StartQuick(1);
		PersistentInfo pi = Game.Get<PersistentInfo>();
		ShowQuestionManager sqm = Game.Get<ShowQuestionManager>();
		Game.Do("click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
		int correct = CorrectButton();
		Button[] buttons = { sqm.b1, sqm.b2, sqm.b3, sqm.b4 };

		// Wildcard 2 disables two wrong answers and keeps the correct one; its count drops to "0"
		// and its button is disabled.
		Game.Do("click ShowQuestionManager WildcardButtonPush 2");
		Assert.True(buttons[correct - 1].interactable);
		Assert.Equal(2, buttons.Count(b => !b.interactable));
		Assert.False(sqm.wildcard2Button.GetComponent<Button>().interactable);
		Assert.Equal("0", sqm.text_wildcard2Amount.text);

		// Any still-enabled button that does not hold the correct answer.
		int wrong = Array.FindIndex(buttons, b => b.interactable && b != buttons[correct - 1]) + 1;
		// After wildcard 4, the wrong pick costs no life and the question stays open, with only
		// that button disabled.
		Game.Do("click ShowQuestionManager WildcardButtonPush 4", "click ShowQuestionManager ManageChosenButton " + wrong);
		Assert.Equal(4, pi.GetNumberOfLives(1));
		Assert.False(sqm.nextButton.activeSelf);
		Assert.False(buttons[wrong - 1].interactable);

		Game.Do("click ShowQuestionManager WildcardButtonPush 1", "wait 1.05");
		Assert.Equal("59", sqm.timeCounterText.text);
		string question = sqm.questionText.text;
		// Wildcard 3 replaces the shown question, and its count and button are used up.
		Game.Do("click ShowQuestionManager WildcardButtonPush 3");
		Assert.NotEqual(question, sqm.questionText.text);
		Assert.Equal(0, pi.GetAmountWildcard(3, 1));
		Assert.False(sqm.wildcard3Button.GetComponent<Button>().interactable);

		// Letting the time run out shows the time-over text, takes a life and brings up the next
		// button.
		Game.Do("wait 36");
		Assert.Equal(LanguageManager.getString("Text_TimeOver"), sqm.timeCounterText.text);
		Assert.Equal(3, pi.GetNumberOfLives(1));
		Assert.True(sqm.nextButton.activeSelf);
	}

	[Fact]
	public void TwoPlayerTeamsTakeTurnsUntilOneRunsOutOfLives()
	{
		StartQuick(2);
		PersistentInfo pi = Game.Get<PersistentInfo>();
		ShowQuestionManager sqm = Game.Get<ShowQuestionManager>();
		Assert.True(Game.Screen("resumeCanvas").activeSelf);
		// Team 1 answers the even turns right and team 2 the odd turns wrong, so team 2 loses its
		// fourth life on the last turn and team 1 wins.
		for (int turn = 0; turn < 8; turn++) {
			Game.Do("click resumeCanvas CheckIfNextQuestionAndContinue 9");
			Assert.Equal("Team " + (turn % 2 + 1), sqm.teamName.text);
			Answer(turn % 2 == 0);
		}
		Assert.Equal(4, pi.GetNumberOfLives(1));
		Assert.Equal(0, pi.GetNumberOfLives(2));
		Assert.True(Game.Screen("endOfGameCanvas").activeSelf);
		EndOfGameShowManager eog = Game.Screen("endOfGameCanvas").GetComponent<EndOfGameShowManager>();
		Assert.Equal(LanguageManager.getString("Text_Winner") + "Team 1", eog.winnerTeamText.text);

		StartQuick(2);
		// With seven wrong answers in turn, team 1 has answered four times and team 2 three times,
		// and the end screen reports a tie.
		for (int turn = 0; turn < 7; turn++) {
			Game.Do("click resumeCanvas CheckIfNextQuestionAndContinue 9");
			Answer(false);
		}
		Assert.True(Game.Screen("endOfGameCanvas").activeSelf);
		Assert.Equal(LanguageManager.getString("Text_Tie"), Game.Screen("endOfGameCanvas").GetComponent<EndOfGameShowManager>().winnerTeamText.text);
	}
}

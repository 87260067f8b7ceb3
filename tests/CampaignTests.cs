/*
 * Plays campaign stages through the menus and checks the saved campaign settings, the map's
 * buttons and texts, and the end screen. Turn is the helper that the other game tests share: it
 * clicks through a resume screen and answers each question right or wrong. Every campaign test
 * saves the 125 campaign keys first and writes them back in finally, because the settings outlive
 * a test. Most of the tests then set every key to 0 so that the map starts from a known state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

/// <summary>Answers the questions of a game the way a player does, one resume screen at a time.</summary>
static class Turn
{
	// The button that holds the right answer of the question on screen.
	public static int Right => (int)typeof(ShowQuestionManager).GetField("correctAnswerButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.Get<ShowQuestionManager>());

	// Buttons 1 and 3 are shown whatever the number of answers.
	public static int Wrong => Right == 1 ? 3 : 1;

	public static void Play(string resume, params bool[] answers)
	{
		foreach (bool right in answers) {
			Game.Do("click " + resume + " CheckIfNextQuestionAndContinue 9");
			// Each entry is one question: continue from the resume screen, then answer. Right is
			// read only after that first click, so it points at the question just shown.
			Game.Do("click ShowQuestionManager ManageChosenButton " + (right ? Right : Wrong), "click TestCreation ManageNextQuestion");
		}
	}

	/// <summary>
	/// Snapshots each key's current value so that Restore can write it back.
	/// </summary>
	public static Dictionary<string, string> Save(IEnumerable<string> keys) => keys.ToDictionary(k => k, Configuracion.getConfig);

	public static void Restore(Dictionary<string, string> saved)
	{
		foreach (KeyValuePair<string, string> setting in saved)
			Configuracion.changeConfig(setting.Key, setting.Value);
	}
}

[Collection("Game")]
public class CampaignTests
{
	/// <summary>
	/// For each difficulty and stages 1 to 22, stages 1 to 3 get only a score key and later stages
	/// get an unlock key and a score key, e.g. campaign_easy_4 and campaign_easy_score_4. With
	/// campaign_medium and campaign_difficult that makes 3 × (3 + 19 × 2) + 2 = 125 keys.
	/// </summary>
	static readonly string[] Keys = new[] { "easy", "medium", "difficult" }
		.SelectMany(d => Enumerable.Range(1, 22).SelectMany(n => n < 4 ? new[] { d + "_score_" + n } : new[] { d + "_" + n, d + "_score_" + n }))
		.Concat(new[] { "medium", "difficult" }).Select(k => "campaign_" + k).ToArray();

	static CampaignLoadManager Map => Game.Get<CampaignLoadManager>();

	// Seven right answers (62 points each: 45 for the time, 10 for the difficulty, 2 for the stage's one
	// category, 5 without wildcards) beat the easy target of 400; four wrong ones end the game.
	static void PlayStage(string stage, int right)
	{
		Game.Do("click CampaignLoadManager LoadStage " + stage, "click CampaignLoadManager PlayButton");
		Turn.Play("soloPlayerInfiniteCanvas", Enumerable.Repeat(true, right).Concat(Enumerable.Repeat(false, 4)).ToArray());
		Game.Do("click ShowQuestionManager ManageContinueFrameExitButton");
	}

	/// <summary>
	/// Leaves the end screen for the campaign map through the same menu path a player takes.
	/// </summary>
	static void BackToMap() => Game.Do("click endOfGameCanvas SetMenuAfterGame", "click MenuWindowManager ChangeMenu 15", "click MenuWindowManager ChangeMenuAfterGame");

	[Fact]
	public void BeatingAStageSavesItsScoreAndOpensItsNeighbours()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			// Every key is 0 except stage 1, which is scored at 120, so FILMS starts with no score
			// and stage 5 is locked.
			Turn.Restore(Keys.ToDictionary(k => k, k => "0"));
			Configuracion.changeConfig("campaign_easy_score_1", "120");
			Game.Start();
			Game.Do("click MenuWindowManager ChangeMenu 2", "click MenuWindowManager ChangeMenu 13", "click CampaignLoadManager LoadStage FILMS");
			Assert.Equal(LanguageManager.getString("Text_Campaign") + " " + LanguageManager.getString("Text_Easy"), Map.campaignText.text);
			Assert.False(Map.button5.interactable);
			Assert.Equal("0/400", Map.scoreText.text);

			PlayStage("FILMS", 7);
			EndOfGameShowManager end = Game.Screen("endOfGameCanvas").GetComponent<EndOfGameShowManager>();
			Assert.Equal(LanguageManager.getString("Text_StageBeat"), end.winnerTeamText.text);
			int score = Game.Get<PersistentInfo>().GetScore();
			// 7 × 62 = 434 beats the target of 400, and it is saved under stage 3, which is FILMS.
			Assert.Equal(7 * 62, score);
			Assert.Equal(score.ToString(), Configuracion.getConfig("campaign_easy_score_3"));
			// Beating stage 3 opens stages 5 and 6, but stage 4 stays shut.
			Assert.Equal(new[] { "1", "1", "0" }, new[] { 5, 6, 4 }.Select(n => Configuracion.getConfig("campaign_easy_" + n)));

			BackToMap();
			Assert.True(Game.Screen("campaignCanvas").activeSelf);
			Assert.True(Map.button5.interactable && Map.button6.interactable && !Map.button4.interactable);
			// The total adds stage 1's 120 to the new 434.
			Assert.Equal(LanguageManager.getString("Text_CampaignTotalScore") + " " + (score + 120), Map.scoreCampaignText.text);
		} finally {
			Turn.Restore(saved);
		}
	}

	[Fact]
	public void BeatingStage22OpensTheNextDifficultyWithACongratulation()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			Turn.Restore(Keys.ToDictionary(k => k, k => "0"));
			Configuracion.changeConfig("campaign_easy_22", "1");
			Game.Start();
			// Only easy stage 22 is open, so Next warns that the next difficulty is still closed.
			Game.Do("click MenuWindowManager ChangeMenu 2", "click MenuWindowManager ChangeMenu 13", "click CampaignLoadManager NextButton");
			Assert.True(Map.nextDifficultyWarningFrame.activeSelf);

			PlayStage("FINAL", 7);
			// Beating FINAL opens medium and also stages 19 to 21, but not difficult.
			Assert.Equal(new[] { "1", "1", "1", "1", "0" }, new[] { "medium", "easy_19", "easy_20", "easy_21", "difficult" }.Select(k => Configuracion.getConfig("campaign_" + k)));
			BackToMap();
			Assert.Equal(LanguageManager.getString("Text_Campaign") + " " + LanguageManager.getString("Text_Medium"), Map.campaignText.text);
			Assert.True(Map.congratulationsFrame.activeSelf);
			Assert.Contains(LanguageManager.getString("Text_Easy"), Map.congratulationsText2.text);

			// Once it is dismissed, the congratulation does not come back when the map is left and
			// reopened, and the map stays on medium.
			Game.Do("click CampaignLoadManager EndCongratulationsFrame", "click CampaignLoadManager BackButton", "click CampaignLoadManager NextButton");
			Assert.False(Map.congratulationsFrame.activeSelf);
			Assert.Equal(LanguageManager.getString("Text_Campaign") + " " + LanguageManager.getString("Text_Medium"), Map.campaignText.text);
		} finally {
			Turn.Restore(saved);
		}
	}

	[Fact]
	public void AStageBelowItsTargetKeepsTheBestScoreAndOpensNothing()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			Turn.Restore(Keys.ToDictionary(k => k, k => "0"));
			Configuracion.changeConfig("campaign_easy_score_2", "30");
			Game.Start();
			Game.Do("click MenuWindowManager ChangeMenu 2", "click MenuWindowManager ChangeMenu 13");
			// One right answer gives 62, which is below 400 but above the saved 30, so the score
			// is replaced and stage 5 stays shut.
			PlayStage("HISTORY", 1);
			Assert.Equal(LanguageManager.getString("Text_NiceTry"), Game.Screen("endOfGameCanvas").GetComponent<EndOfGameShowManager>().winnerTeamText.text);
			Assert.Equal(Game.Get<PersistentInfo>().GetScore().ToString(), Configuracion.getConfig("campaign_easy_score_2"));
			Assert.Equal("0", Configuracion.getConfig("campaign_easy_5"));
		} finally {
			Turn.Restore(saved);
		}
	}

	[Fact]
	public void AMediumStageAsksMediumQuestionsWithThreeAnswersAndThreeLives()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			// Only two keys are set here: medium open and difficult shut, so VIDEOGAMES is played
			// on medium.
			Configuracion.changeConfig("campaign_medium", "1");
			Configuracion.changeConfig("campaign_difficult", "0");
			Game.Start();
			Game.Do("click MenuWindowManager ChangeMenu 2", "click MenuWindowManager ChangeMenu 13", "click CampaignLoadManager LoadStage VIDEOGAMES",
				"click CampaignLoadManager PlayButton", "click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
			ShowQuestionManager game = Game.Get<ShowQuestionManager>();
			Assert.True(game.answerButton2.activeSelf && !game.answerButton4.activeSelf);
			Assert.Equal("25", game.timeCounterText.text);
			Assert.Equal(3, Game.Get<PersistentInfo>().GetNumberOfLives(1));
			Assert.All(QuestionRulesTests.Queue(), q => Assert.Equal(2, q.GetQuestionDifficulty()));
		} finally {
			Turn.Restore(saved);
		}
	}
}

/*
 * Builds custom games through the creation frames and plays them to the end, checking the saved
 * customGame_ settings, the question screen and the winner. OpenCustomGame selects test type 3 and
 * every category, and C prefixes a call with the creation controller. The 16 keys are saved before
 * each test and written back in finally. A test may seed some of them first, because Restore
 * writes only the keys it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("Game")]
public class CustomGameTests
{
	/// <summary>
	/// The tests pick keys by position, so the order matters: Keys[13] is customGame_nameTeam1.
	/// </summary>
	static readonly string[] Keys = new[] { "numberOfTeams", "numberOfQuestions", "timePerQuestion", "numberOfAnswers", "questionsDifficulty", "yearFrom",
		"yearTo", "history", "mythology", "wildcard1", "wildcard2", "wildcard3", "wildcard4", "nameTeam1", "nameTeam2", "nameTeam3" }.Select(k => "customGame_" + k).ToArray();

	static string C(string call) => "click CustomGameCreationController " + call;

	static void OpenCustomGame() => Game.Do("click MenuWindowManager ChangeMenu 2", "click CategorySelectorController TypeOfTest 3", "click MenuWindowManager ChangeMenu 12",
		"click CategorySelectorController AllCategoriesSelected 1", "click CategorySelectorController CheckCategories");


	[Fact]
	public void ACustomGameSavesItsSettingsAndEndsNamingTheWinner()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			Game.Start();
			OpenCustomGame();
			// Sets two teams with team 1 named Reds, one question, 15 seconds, three answers,
			// difficulty 2, years from 1900, mythology off, and three of wildcard 3.
			Game.Do(C("OpenFrame 1"), C("UpdateNumberOfTeams 2"), C("CloseFrame 1"),
				C("UpdatingTeamName 1"), C("OpenFrame 7"), "type CustomGameCreationController.text_TeamName Reds", "click TeamNameChecker NameChecker @CustomGameCreationController.text_TeamName",
				C("OpenFrame 2"), "set CustomGameCreationController.slider_numberOfQuestions 1", C("UpdateNumberOfQuestions @CustomGameCreationController.slider_numberOfQuestions"), C("CloseFrame 2"),
				C("OpenFrame 3"), "set CustomGameCreationController.slider_timePerQuestions 15", C("UpdateTimePerQuestion @CustomGameCreationController.slider_timePerQuestions"), C("CloseFrame 3"),
				C("OpenFrame 4"), C("UpdateAnswersPerQuestion 3"), C("CloseFrame 4"),
				C("OpenFrame 5"), C("UpdateQuestionsDifficulty 2"), C("CloseFrame 5"),
				C("OpenFrame 6"), "set CustomGameCreationController.slider_yearFrom 1900", C("UpdateYearFrom @CustomGameCreationController.slider_yearFrom"),
				"set CustomGameCreationController.toggle_mythology false", C("UpdateMythology @CustomGameCreationController.toggle_mythology"), C("CloseFrame 6"),
				C("OpenFrame 8"), C("UpdatingWildcard 3"), "click WildcardsInfoController LoadWildcard 3", C("OpenFrame 9"),
				"set WildcardsInfoController.slider_amount 3", C("UpdateWildcardFrame @text_wildcardAmount"), C("CloseFrame 9"),
				C("UpdateWildcard3 @CustomGameCreationController.text_numberWildcard3"), C("CloseFrame 8"));
			// Indices 0 to 5, 8, 11 and 13 are teams, questions, time, answers, difficulty, year
			// from, mythology, wildcard 3 and team 1's name.
			Assert.Equal(new[] { "2", "1", "15", "3", "2", "1900", "0", "3", "Reds" },
				new[] { 0, 1, 2, 3, 4, 5, 8, 11, 13 }.Select(i => Configuracion.getConfig(Keys[i])));

			Game.Do("click CategorySelectorController CheckCategoriesFromCustomGameAccept", "click resumeCanvas CheckIfNextQuestionAndContinue 9");
			ShowQuestionManager game = Game.Get<ShowQuestionManager>();
			Assert.Equal("Reds", game.teamName.text);
			Assert.True(game.answerButton2.activeSelf && !game.answerButton4.activeSelf);
			Assert.Equal(new[] { "15", "3" }, new[] { game.timeCounterText.text, game.text_wildcard3Amount.text });
			// There is one question per team: Reds answer right and team 2 answers wrong, so Reds
			// win.
			Game.Do("click ShowQuestionManager ManageChosenButton " + Turn.Right, "click TestCreation ManageNextQuestion");
			Turn.Play("resumeCanvas", false);

			EndOfGameShowManager end = Game.Screen("endOfGameCanvas").GetComponent<EndOfGameShowManager>();
			Assert.True(Game.Screen("endOfGameCanvas").activeSelf);
			Assert.Equal(LanguageManager.getString("Text_Winner") + "Reds", end.winnerTeamText.text);
			Assert.True(end.endOfGameButton.activeSelf);
		} finally {
			Turn.Restore(saved);
		}
	}

	[Fact]
	public void TeamNamesMustBeOneTo21LettersOrTheDefault()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			Game.Start();
			OpenCustomGame();
			TeamNameChecker checker = Game.Get<TeamNameChecker>();
			string[] errors = { "Text_ErrorTeamNameNull", "Text_ErrorTeamNameLong" };
			// An empty name gives errors[0 / 22], the Null error, and 22 letters give errors[22 /
			// 22], the Long error. In both cases the checker stays open and the saved name is
			// unchanged.
			foreach (string name in new[] { "", new string('x', 22) }) {
				Game.Do(C("UpdatingTeamName 3"), C("OpenFrame 7"), "type CustomGameCreationController.text_TeamName " + name,
					"click TeamNameChecker NameChecker @CustomGameCreationController.text_TeamName");
				Assert.Equal(LanguageManager.getString(errors[name.Length / 22]), checker.errorNameText.text);
				Assert.True(checker.gameObject.activeSelf);
				Assert.Equal(saved["customGame_nameTeam3"], Configuracion.getConfig("customGame_nameTeam3"));
			}
			// 21 letters is the longest name accepted; the checker closes and saves the name.
			Game.Do("type CustomGameCreationController.text_TeamName " + new string('y', 21), "click TeamNameChecker NameChecker @CustomGameCreationController.text_TeamName");
			Assert.False(checker.gameObject.activeSelf);
			Assert.Equal(new string('y', 21), Configuracion.getConfig("customGame_nameTeam3"));

			// DefaultName stores Team 3, and the label shows it after Text_TeamName.
			Game.Do(C("OpenFrame 7"), "click TeamNameChecker DefaultName");
			Assert.Equal("Team 3", Configuracion.getConfig("customGame_nameTeam3"));
			Assert.Equal(LanguageManager.getString("Text_TeamName") + " Team 3", Game.Get<CustomGameCreationController>().text_teamName3.text);
		} finally {
			Turn.Restore(saved);
		}
	}

	[Fact]
	public void ThreeTeamsPlayInTurnAndATieAtTheTopIsNoWinner()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			// Sets three teams A, B and C, one question each, difficulty 4 and years 0 to 2016,
			// leaving the other keys as they were.
			Turn.Restore(new Dictionary<string, string> { [Keys[0]] = "3", [Keys[1]] = "1", [Keys[4]] = "4", [Keys[5]] = "0", [Keys[6]] = "2016",
				[Keys[13]] = "A", [Keys[14]] = "B", [Keys[15]] = "C" });
			Game.Start();
			OpenCustomGame();
			Game.Do("click CategorySelectorController CheckCategoriesFromCustomGameAccept");
			ResumeShowManager resume = Game.Screen("resumeCanvas").GetComponent<ResumeShowManager>();
			List<string> turns = new List<string>();
			// A misses while B and C both answer right, so two teams share the top score and the
			// end screen shows a tie.
			foreach (bool right in new[] { false, true, true }) {
				turns.Add(resume.teamName.text);
				Turn.Play("resumeCanvas", right);
			}
			// Turns follow the team order, read from the resume screen before each answer.
			Assert.Equal(new[] { "A", "B", "C" }, turns);
			Assert.True(Game.Screen("endOfGameCanvas").activeSelf);
			Assert.Equal(LanguageManager.getString("Text_Tie"), Game.Screen("endOfGameCanvas").GetComponent<EndOfGameShowManager>().winnerTeamText.text);
		} finally {
			Turn.Restore(saved);
		}
	}
}

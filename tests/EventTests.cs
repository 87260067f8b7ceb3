/*
 * Plays the special event games, which start from the category selector and set their own team,
 * lives, wildcards and questions. TestCreation's window fields are read by reflection, and Answer
 * uses the special-test next-question call rather than the usual one. Both tests select all
 * categories again in finally, because the selection stays in the settings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class EventTests
{
	static CategorySelectorController Csc => Game.Get<CategorySelectorController>();

	/// <summary>
	/// Reads a public field by its name, so a renamed field fails only at run time.
	/// </summary>
	static GameObject Window(string name) => (GameObject)typeof(TestCreation).GetField(name).GetValue(Game.Get<TestCreation>());

	static void Answer(bool right) => Game.Do("click ShowQuestionManager ManageChosenButton " + (right ? Turn.Right : Turn.Wrong), "click TestCreation ManageNextQuestionSpecialTest");

	[Fact]
	public void AnEventGameShowsItsResumeWindowThenItsEndWindow()
	{
		try {
			Game.Start();
			// After starting from no category, Films and TV alone are not enough for a special
			// test: the warning shows and the event canvas stays shut. Adding Art lets it open.
			Game.Do("click MenuWindowManager ChangeMenu 12", "click CategorySelectorController StartingCategorySelectorWindowInNull", "click CategorySelectorController ChangeCategoryValue Films",
				"click CategorySelectorController ChangeCategoryValue TV", "click CategorySelectorController CheckCategoriesForSpecialTest");
			Assert.True(Csc.noCategoryFrame.activeSelf && !Csc.canvasSpecialTest.activeSelf);
			Game.Do("click CategorySelectorController ChangeCategoryValue Art", "click CategorySelectorController CheckCategoriesForSpecialTest");
			Assert.True(Csc.canvasSpecialTest.activeSelf && !Game.Screen("categorySelectionCanvas").activeSelf);
			Assert.Contains("[canvasSpecialTest]", Game.Show());

			Game.Do("click PersistentInfo StartExpotakuZaragoza2016Test", "click MenuWindowManager ChangeMenu 9", "click canvasSpecialTest SetActive false");
			Assert.Equal("Expotaku", Game.Get<ShowQuestionManager>().teamName.text);
			// One right answer opens the resume window with the score so far.
			Answer(true);
			ResumeShowManager resume = Window("specialTestWindow").GetComponent<ResumeShowManager>();
			Assert.True(resume.gameObject.activeSelf);
			int score = Game.Get<PersistentInfo>().GetScore();
			Assert.Contains(LanguageManager.getString("Text_TotalScore") + score, resume.resumeText.text);

			// Four lives, each lost to a wrong answer, end the event: the end window replaces the
			// resume window, and the score is unchanged.
			for (int life = 4; life > 0; life--) {
				Game.Do("click specialTestWindow CheckIfNextQuestionAndContinue 9", "click specialTestWindow SetActive false");
				Answer(false);
			}
			EndOfGameShowManager end = Window("specialTestWindow2").GetComponent<EndOfGameShowManager>();
			Assert.True(end.gameObject.activeSelf && !resume.gameObject.activeSelf);
			Assert.Contains(LanguageManager.getString("Text_TotalScore") + score, end.resumeText.text);

			// No question passes the filter (no image question in these categories): the game ends.
			Game.Get<TestCreation>().imageTesting = true;
			Game.Do("click PersistentInfo StartExpotakuZaragoza2016Test", "click MenuWindowManager ChangeMenu 9");
			Assert.True(Game.Screen("endOfGameCanvas").activeSelf && !Game.Screen("gameCanvas").activeSelf);
		} finally {
			Csc.AllCategoriesSelected(1);
		}
	}

	[Fact]
	public void EachEventAsksOnlyItsOwnCategories()
	{
		var events = new (string start, string team, Question.questionMedia[] media, Question.questionType[] types)[] {
			("StartSalonDelComicZaragoza2015Test", "Team 1", new[] { Question.questionMedia.MANGA, Question.questionMedia.COMIC }, new[] { Question.questionType.MARVEL }),
			("StartPrimeraPantallaZaragoza2015Test", "Team 1", new[] { Question.questionMedia.VIDEOGAMES }, new Question.questionType[0]),
			("StartYouWinZaragoza2016Test", "YouWin", new[] { Question.questionMedia.VIDEOGAMES }, new Question.questionType[0]),
			("StartExpotakuZaragoza2016Test", "Expotaku", new[] { Question.questionMedia.VIDEOGAMES, Question.questionMedia.MANGA, Question.questionMedia.ANIME },
				new[] { Question.questionType.OTAKU }),
			("StartGameBossZaragoza2016Test", "GameBoss", new[] { Question.questionMedia.BOARDGAMES }, new[] { Question.questionType.SPORTS }),
		};
		try {
			Game.Start();
			// Boardgames and Sports are selected, unlike most events' categories, yet each event's
			// queue must match only the event's own media or types.
			Game.Do("click MenuWindowManager ChangeMenu 12", "click CategorySelectorController StartingCategorySelectorWindowInNull",
				"click CategorySelectorController ChangeCategoryValue Boardgames", "click CategorySelectorController ChangeCategoryValue Sports");
			PersistentInfo pi = Game.Get<PersistentInfo>();
			foreach (var e in events) {
				Game.Do("click PersistentInfo " + e.start);
				Assert.Equal(e.team, pi.GetTeamName(1));
				// Every event sets 4 lives and amounts 0, 2, 2 and 0 for wildcards 1 to 4.
				Assert.Equal(new[] { 4, 0, 2, 2, 0 }, new[] { pi.GetNumberOfLives(1) }.Concat(Enumerable.Range(1, 4).Select(w => pi.GetAmountWildcard(w, 1))));
				List<Question> queue = QuestionRulesTests.Queue();
				Assert.NotEmpty(queue);
				// A question passes if any of its media or types belongs to the event; the failure
				// message names the event and the question.
				Assert.All(queue, q => Assert.True(q.GetQuestionMedia().Intersect(e.media).Any() || q.GetQuestionTypes().Intersect(e.types).Any(), e.start + ": " + q.GetQuestion()));
			}
		} finally {
			Csc.AllCategoriesSelected(1);
		}
	}
}

/*
 * Tests of how the question queue is built: the custom-game filter on difficulty, years,
 * categories and the history and mythology exceptions, and the ordering by how often each question
 * has been seen. StartCustom writes the five custom settings in Keys, sets the chosen categories
 * and starts a test. Queue then empties the queue question by question, and each question taken
 * also raises its seen count in QNS.xml. Because both settings and counts outlast a test, each
 * test saves them first and restores them in finally, then selects all categories again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using QuestionType = Question.questionType;

[Collection("Game")]
public class QuestionRulesTests
{
	/// <summary>
	/// The custom settings StartCustom writes, in the order its arguments follow.
	/// </summary>
	static readonly string[] Keys = { "customGame_questionsDifficulty", "customGame_yearFrom", "customGame_yearTo", "customGame_history", "customGame_mythology" };

	// The questions left in the queue, front first (each one is counted as seen as it is taken).
	public static List<Question> Queue()
	{
		TestCreation tc = Game.Get<TestCreation>();
		List<Question> queue = new List<Question>();
		// Emptying the queue is not free of side effects: each skipped question has been counted
		// as seen on disk.
		while (tc.IsThereMoreQuestions()) {
			queue.Add(tc.GetNextQuestion());
			tc.SkipQuestion();
		}
		return queue;
	}

	// A custom game's queue with these settings and only these categories chosen (none: all of them).
	static List<Question> CustomQueue(int difficulty, int from, int to, int history, int mythology, params string[] categories)
	{
		StartCustom(difficulty, from, to, history, mythology, categories);
		return Queue();
	}

	static void StartCustom(int difficulty, int from, int to, int history, int mythology, params string[] categories)
	{
		// Zip pairs each key with its argument in order; for (2, 1900, 2016, 1, 0) difficulty
		// becomes "2", the year range "1900" to "2016", history "1" and mythology "0".
		Turn.Restore(Keys.Zip(new[] { difficulty, from, to, history, mythology }, (k, v) => (k, v)).ToDictionary(s => s.k, s => s.v.ToString()));
		CategorySelectorController csc = Game.Get<CategorySelectorController>();
		// With no categories named, every category is selected; otherwise all are cleared first
		// and then only the named ones are changed.
		csc.AllCategoriesSelected(categories.Length == 0 ? 1 : 0);
		foreach (string category in categories)
			csc.ChangeCategoryValue(category);
		Game.Get<PersistentInfo>().StartTest(1, 1, 30, 4, difficulty, 1, 1, 1, 1);
	}

	static bool Is(Question q, QuestionType type) => q.GetQuestionTypes().Contains(type);

	[Fact]
	public void TheCustomFilterKeepsDifficultyYearsTheHistoryAndMythologyExceptionsAndCategories()
	{
		Dictionary<string, string> saved = Turn.Save(Keys);
		try {
			Game.Start();
			// History 1 lets history questions from before the year range in, and the queue has to
			// contain at least one, so the exception is really exercised.
			List<Question> queue = CustomQueue(2, 1900, 2016, 1, 0);
			Assert.All(queue, q => Assert.Equal(2, q.GetQuestionDifficulty()));
			Assert.All(queue, q => Assert.True(q.GetQuestionYear() >= 1900 || Is(q, QuestionType.HISTORY), q.GetQuestion()));
			Assert.Contains(queue, q => q.GetQuestionYear() < 1900);

			queue = CustomQueue(4, 1900, 1990, 0, 1);
			Assert.All(queue, q => Assert.True(q.GetQuestionYear() >= 1900 && q.GetQuestionYear() <= 1990 || Is(q, QuestionType.MYTHOLOGY), q.GetQuestion()));
			Assert.Contains(queue, q => q.GetQuestionYear() < 1900);
			// Difficulty 4 does not filter by difficulty: the queue mixes three different
			// difficulty values.
			Assert.Equal(3, queue.Select(q => q.GetQuestionDifficulty()).Distinct().Count());

			// A year from of 0 sets no lower bound: questions dated before year 0 still come.
			Assert.Contains(CustomQueue(4, 0, 1000, 0, 0), q => q.GetQuestionYear() < 0);

			// Fiction covers both the classic and the neo fiction types; Films filters by media,
			// so questions with no type at all still come.
			queue = CustomQueue(4, 0, 2016, 1, 1, "Fiction");
			Assert.All(queue, q => Assert.True(Is(q, QuestionType.FICTION_CLASSIC) || Is(q, QuestionType.FICTION_NEO)));
			Assert.Contains(queue, q => Is(q, QuestionType.FICTION_NEO));
			queue = CustomQueue(4, 0, 2016, 1, 1, "Films");
			Assert.All(queue, q => Assert.Contains(Question.questionMedia.FILMS, q.GetQuestionMedia()));
			Assert.Contains(queue, q => q.GetQuestionTypes().Count == 0);
		} finally {
			Turn.Restore(saved);
			Game.Get<CategorySelectorController>().AllCategoriesSelected(1);
		}
	}

	[Fact]
	public void LeastSeenQuestionsComeFirstAndEachTakenOneIsCounted()
	{
		string path = Application.persistentDataPath + "/QNS.xml";
		Dictionary<string, string> saved = Turn.Save(Keys);
		Game.Start();
		string counts = File.ReadAllText(path);
		try {
			// A count list of another length than the questions' is installed anew.
			File.WriteAllText(path, "<QuestionsNumberSeen><ListQuestionsNumberSeen><QuestionNumberSeen QuestionNumberSeen=\"7\" /></ListQuestionsNumberSeen></QuestionsNumberSeen>");
			List<Question> all = CustomQueue(4, 0, 2016, 1, 1);
			Assert.Equal(Enumerable.Repeat(1, TestCreation.NumberOfQuestionsInArchive()), QuestionsNumberSeen.cargarQNS(path));
			Assert.Equal(all.Count, QuestionsNumberSeen.cargarQNS(path).Count);

			QuestionsNumberSeen seen = QuestionsNumberSeen.Load(path);
			// Entries 4 and 40 now have the lowest count, so those two questions come first; the
			// sorting compares them without regard to their order.
			seen.ListaQuestionNumberSeenXML[4].setQNS(0);
			seen.ListaQuestionNumberSeenXML[40].setQNS(0);
			seen.Save(path);
			StartCustom(4, 0, 2016, 1, 1);
			TestCreation tc = Game.Get<TestCreation>();
			string first = tc.GetNextQuestion().GetQuestion();
			tc.SkipQuestion();
			// The bank is indexed like the count list, so bank[4] and bank[40] are the two
			// questions that were set to 0.
			List<Question> bank = QuestionsContainer.cargarQuestions("1_" + Configuracion.getConfig("language").Replace("-", ""));
			Assert.Equal(new[] { bank[4].GetQuestion(), bank[40].GetQuestion() }.OrderBy(q => q), new[] { first, tc.GetNextQuestion().GetQuestion() }.OrderBy(q => q));
			List<int> after = QuestionsNumberSeen.cargarQNS(path);
			// Both taken questions read 1 again, and entry 5, which was not taken, keeps its 1.
			Assert.Equal(new[] { 1, 1, 1 }, new[] { after[4], after[40], after[5] });
		} finally {
			File.WriteAllText(path, counts);
			Turn.Restore(saved);
			Game.Get<CategorySelectorController>().AllCategoriesSelected(1);
		}
	}
}

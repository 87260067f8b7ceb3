/*
 * Tests of the settings, purchases and top scores kept in files, and of the rules for answer
 * scores, turns, lives, wildcards and continues. The file tests change the files on disk and
 * reload them through Configuracion, then write back what they read at the start and reload again,
 * so later tests see the original values. The scoring tests go through BestScoresManager and
 * PersistentInfo, with values worked out in the assertions.
 */
using System.IO;
using System.Linq;
using System.Xml;
using SaveFilesManager;
using Xunit;

[Collection("Game")]
public class RulesTests
{
	[Fact]
	public void MissingSettingsAreAddedWithTheirDefaultsAndUnknownOnesAreDropped()
	{
		string file = Install.getFichConfig();
		string saved = File.ReadAllText(file);
		try {
			// An older settings file, from before these keys were added.
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(saved);
			foreach (string key in new[] { "cog", "extraQTotal", "customGame_Marvel", "extraW2" }) {
				XmlNode node = xml.SelectSingleNode("//Item[@name='" + key + "']");
				// ?. skips a key the file does not contain.
				node?.ParentNode.RemoveChild(node);
			}
			File.WriteAllText(file, xml.OuterXml);
			// The reload adds each missing key with its default: cog 4, extraQTotal 100 and
			// customGame_Marvel 0.
			Configuracion.forceStartConfiguration();

			Assert.Equal("4", Configuracion.getConfig("cog"));
			Assert.Equal("100", Configuracion.getConfig("extraQTotal"));
			Assert.Equal("0", Configuracion.getConfig("customGame_Marvel"));
			Configuracion.changeConfig("extraW2", "3");
			Assert.Equal("3", Configuracion.getConfig("extraW2"));
			// A key outside the known settings is ignored: reading it gives an empty string, and
			// it is never written to the file.
			Configuracion.changeConfig("noSuchSetting", "7");
			Assert.Equal(string.Empty, Configuracion.getConfig("noSuchSetting"));

			string written = File.ReadAllText(file);
			Assert.Contains("<Item name=\"cog\">4</Item>", written);
			Assert.Contains("<Item name=\"extraW2\">3</Item>", written);
			Assert.DoesNotContain("noSuchSetting", written);
			// Reloading shows that the new value reached the file.
			Configuracion.forceStartConfiguration();
			Assert.Equal("3", Configuracion.getConfig("extraW2"));
		} finally {
			File.WriteAllText(file, saved);
			Configuracion.forceStartConfiguration();
		}
	}

	[Fact]
	public void PurchasesAreWrittenHexEncodedAndReadBackAlsoFromAPlainFile()
	{
		string file = Install.getFichPurchases();
		// The file is decoded to plain XML first, to check that a plain file still loads.
		File.WriteAllText(file, new HexaParser().HexaTextToString(File.ReadAllText(file)));
		Configuracion.StartPurchases();
		Assert.Equal("N", Configuracion.getPurchase("com_unity3d_questionspack_packagesimpsons"));

		Configuracion.changePurchase("test_pack", "N");
		// The second change replaces the first, and writing encodes the whole file again, so no
		// '<' is left.
		Configuracion.changePurchase("test_pack", "Y");
		string hexa = File.ReadAllText(file);
		Assert.DoesNotContain("<", hexa);
		Assert.Contains("<Item name=\"test_pack\">Y</Item>", new HexaParser().HexaTextToString(hexa));
		Configuracion.StartPurchases();
		Assert.Equal("Y", Configuracion.getPurchase("test_pack"));
		Assert.Equal(string.Empty, Configuracion.getPurchase("no_such_pack"));
	}

	[Fact]
	public void TopScoresShiftDownOnInsertAndOnlyABetterScoreEntersTheTable()
	{
		string[] scores = Enumerable.Range(1, 20).Select(i => Configuracion.getScore("bestScore_" + i)).ToArray();
		string[] names = Enumerable.Range(1, 20).Select(i => Configuracion.getScore("bestScore_" + i + "_name")).ToArray();
		try {
			for (int i = 1; i <= 20; i++) {
				// Slot i gets (21 - i) * 10, so the scores run from 200 down to 10 and the names
				// from P1 to P20.
				Configuracion.changeScore("bestScore_" + i, ((21 - i) * 10).ToString());
				Configuracion.changeScore("bestScore_" + i + "_name", "P" + i);
			}
			BestScoresManager bsm = new BestScoresManager();
			// The result is the 1-based slot where the score would go: 201 beats 200 and goes to
			// slot 1, a tie of 200 goes below it into slot 2, 11 beats the last entry and goes to
			// slot 20, and 10 only ties it and returns 0.
			Assert.Equal(1, bsm.IsThisATopScore(201));
			Assert.Equal(2, bsm.IsThisATopScore(200));
			Assert.Equal(20, bsm.IsThisATopScore(11));
			Assert.Equal(0, bsm.IsThisATopScore(10));

			// Inserting at slot 2 shifts slots 2 to 19 down by one and drops slot 20, so P20 is
			// lost and P19 ends up last; names and scores are shifted in separate calls.
			Configuracion.changeScoreRecursively("bestScore_", 2, "_name", "New");
			Configuracion.changeScoreRecursively("bestScore_", 2, "195");
			Assert.Equal(new[] { "200", "195", "190", "180" }, Enumerable.Range(1, 4).Select(i => Configuracion.getScore("bestScore_" + i)));
			Assert.Equal(new[] { "P1", "New", "P2", "P3" }, Enumerable.Range(1, 4).Select(i => Configuracion.getScore("bestScore_" + i + "_name")));
			Assert.Equal("20", Configuracion.getScore("bestScore_20"));
			Assert.Equal("P19", Configuracion.getScore("bestScore_20_name"));
			// Reloading shows that the inserted name was stored.
			Configuracion.StartScores();
			Assert.Equal("New", Configuracion.getScore("bestScore_2_name"));
		} finally {
			for (int i = 1; i <= 20; i++) {
				Configuracion.changeScore("bestScore_" + i, scores[i - 1]);
				Configuracion.changeScore("bestScore_" + i + "_name", names[i - 1]);
			}
		}
	}

	[Fact]
	public void AnswerScoreAddsTimeStreakAndNoWildcardBonuses()
	{
		BestScoresManager bsm = new BestScoresManager();
		// The expected totals are written as their parts; IsStreakBonus then gives the streak part
		// of the last calculation, here 10 for a streak of 15.
		Assert.Equal(45 + 20 + 6 + 10 + 5, bsm.ScoreCalculation(30, true, 2, 3, 15, false));
		Assert.Equal(10, bsm.IsStreakBonus());
		Assert.Equal(10 + 10, bsm.ScoreCalculation(7, true, 1, 0, 9, true));
		Assert.Equal(0, bsm.IsStreakBonus());
		Assert.Equal(7 + 30 + 2 + 5, bsm.ScoreCalculation(7, false, 3, 1, 0, false));
		// The bonus steps up at 100, 250 and 500, as the pairs on each side of those bounds show.
		foreach ((int streak, int bonus) in new[] { (99, 90), (100, 100), (249, 100), (250, 200), (499, 200), (500, 777) }) {
			bsm.ScoreCalculation(0, false, 0, 0, streak, true);
			Assert.Equal(bonus, bsm.IsStreakBonus());
		}
	}

	[Fact]
	public void TeamsTakeTurnsLivesEndTheGameWildcardsCountAndContinuesDoubleInCost()
	{
		Game.Start();
		PersistentInfo pi = Game.Get<PersistentInfo>();
		// Team 1 plays first, and the teams alternate; the game counts as at its first question
		// until both teams have played once.
		pi.StartQuick2PlayerTest(4);
		Assert.Equal(1, pi.GetNextTeam());
		pi.SetNextTeam();
		Assert.Equal(2, pi.GetNextTeam());
		Assert.True(pi.IsThisTheFirstQuestion());
		pi.SetNextTeam();
		Assert.Equal(1, pi.GetNextTeam());
		Assert.False(pi.IsThisTheFirstQuestion());
		// Team 2 loses all four lives; a two-team game cannot be continued, so it ends at the next
		// question.
		for (int i = 0; i < 4; i++)
			pi.DecreaseNumberOfLives(2);
		Assert.Equal(4, pi.GetNumberOfLives(1));
		Assert.False(pi.IsATestThatCouldContinueAndIsGoingToEnd());
		pi.SetNextQuestion();
		Assert.True(pi.IsThisTestEnded());

		pi.StartQuick1PlayerTest(4);
		Assert.False(pi.IsThisTestEnded());
		pi.SetAmountWildcard(3, 1);
		pi.SetAmountWildcard(3, 1);
		// Each wildcard starts at one, as wildcard 4 shows, so the second use leaves 0 and not
		// less; team 2 has none in a one-player game.
		Assert.Equal(0, pi.GetAmountWildcard(3, 1));
		pi.AddMoreWildcard(3, 1, 2);
		Assert.Equal(2, pi.GetAmountWildcard(3, 1));
		Assert.Equal(1, pi.GetAmountWildcard(4, 1));
		Assert.Equal(0, pi.GetAmountWildcard(1, 2));

		string cogs = Configuracion.getConfig("cog");
		try {
			Configuracion.changeConfig("cog", "10");
			for (int i = 0; i < 4; i++)
				pi.DecreaseNumberOfLives(1);
			Assert.True(pi.IsATestThatCouldContinueAndIsGoingToEnd());
			pi.IncreaseNumberOfCogsForContinue();
			pi.IncreaseNumberOfCogsForContinue();
			// The two continues cost 1 and then 2 cogs, taking 10 down to 7, and the next one
			// costs 4: each continue doubles the cost.
			Assert.Equal("7", Configuracion.getConfig("cog"));
			Assert.Equal(4, pi.GetNumberOfCogsForContinue());
			pi.IncreaseNumberOfLives(1);
			// Once a life is back, the game is no longer about to end.
			Assert.False(pi.IsATestThatCouldContinueAndIsGoingToEnd());
		} finally {
			Configuracion.changeConfig("cog", cogs);
		}
	}
}

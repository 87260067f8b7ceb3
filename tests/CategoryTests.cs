/*
 * Drives the category selector and a pack purchase, reading each category's customGame_ flag as 1
 * for selected and 0 for not. Free lists the flag names of the free categories; the clicks can use
 * longer names, as Technology sets Tech. Both tests end by selecting every category again, because
 * the flags stay in the settings that other tests read.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[Collection("Game")]
public class CategoryTests
{
	static readonly string[] Free = { "Videogames", "Films", "TV", "Literature", "Manga", "Anime", "Comic", "Boardgames", "Rol", "GeneralKnowledge", "Fantasy", "SciFi",
		"Terror", "Fiction", "Dystopia", "Computers", "Science", "Tech", "History", "Art", "Paleon", "Mythology", "Animation", "Music", "Sports", "Otaku" };

	static string[] Flags(params string[] names) => names.Select(n => Configuracion.getConfig("customGame_" + n)).ToArray();

	static CategorySelectorController Csc => Game.Get<CategorySelectorController>();

	static void OpenCategories() => Game.Do("click MenuWindowManager ChangeMenu 2", "click CategorySelectorController TypeOfTest 1", "click MenuWindowManager ChangeMenu 12");

	[Fact]
	public void CategoriesToggleAllNoneOrRandomAndNoneIsWarned()
	{
		try {
			Game.Start();
			OpenCategories();
			// With nothing selected, the check warns and does not go on to the difficulty frame.
			Game.Do("click CategorySelectorController AllCategoriesSelected 0", "click CategorySelectorController CheckCategories");
			Assert.True(Csc.noCategoryFrame.activeSelf && !Csc.difficultyFrame.activeSelf);
			Assert.All(Flags(Free), f => Assert.Equal("0", f));

			// A click flips a category, so two clicks on Paleonthology leave it off. Selected
			// shows green (9,124,0) and unselected shows red.
			Game.Do("click CategorySelectorController ChangeCategoryValue Technology", "click CategorySelectorController ChangeCategoryValue Paleonthology",
				"click CategorySelectorController ChangeCategoryValue Paleonthology", "click CategorySelectorController CheckCategories");
			Assert.Equal(new[] { "1", "0" }, Flags("Tech", "Paleon"));
			Assert.Equal((Color)new Color32(9, 124, 0, 255), Csc.image_Tech_S.color);
			Assert.Equal((Color)new Color32(255, 0, 0, 255), Csc.image_Paleon_S.color);
			Assert.True(Csc.difficultyFrame.activeSelf);

			// 2 picks at random, so both values appear. 1 selects every free category but leaves
			// the paid TheSimpsons and Marvel off.
			Game.Do("click CategorySelectorController AllCategoriesSelected 2");
			Assert.Equal(new[] { "0", "1" }, Flags(Free).Distinct().OrderBy(f => f));
			Game.Do("click CategorySelectorController AllCategoriesSelected 1");
			Assert.All(Flags(Free), f => Assert.Equal("1", f));
			Assert.Equal(new[] { "0", "0" }, Flags("TheSimpsons", "Marvel"));

			// An unbought pack opens the buy frame instead of being selected.
			Game.Do("click CategorySelectorController ChangeCategoryValue TheSimpsons");
			Assert.True(Csc.buyFrame.activeSelf);
			Assert.Equal(LanguageManager.getString("Text_TheSimpsonsPackage"), Csc.buyFrame_text1.text);
			Assert.Equal("0", Flags("TheSimpsons")[0]);

			// Accepting a custom game with nothing selected stays on the category screen and shows
			// the warning.
			Game.Do("click CategorySelectorController AllCategoriesSelected 0", "click MenuWindowManager ChangeMenu 11", "click CategorySelectorController CheckCategoriesFromCustomGameAccept");
			Assert.True(Game.Screen("categorySelectionCanvas").activeSelf && Csc.noCategoryFrame.activeSelf && !Game.Screen("customGameCanvas").activeSelf);
		} finally {
			Csc.AllCategoriesSelected(1);
		}
	}

	[Fact]
	public void ABoughtPackIsRecordedDownloadedAndPlayed()
	{
		string pack = Path.Combine(Path.GetTempPath(), "packs-" + Guid.NewGuid().ToString("N")) + "/";
		string file = Application.persistentDataPath + "/Questions/3_Marvel_es-SP.xml";
		string id = "com_unity3d_questionspack_packagemarvel";
		try {
			Directory.CreateDirectory(pack);
			// A pack holding a single Marvel question.
			File.WriteAllText(pack + "3_Marvel_es-SP.xml", "<QuestionsCollection><ListaQuestions><Question question=\"Pack question?\"><answer1_correct>a</answer1_correct>"
				+ "<answer2_difficult>b</answer2_difficult><answer3_standar>c</answer3_standar><answer4_fool>d</answer4_fool><ListaTypes><Type><type>MARVEL</type></Type></ListaTypes>"
				+ "<difficulty>1</difficulty><year>1963</year></Question></ListaQuestions></QuestionsCollection>");
			Game.Start();
			Game.Get<Stores.PurchaserProcessController>().questionsFilesUrl = "file://" + pack;
			OpenCategories();
			// With payments failing, the purchase stays N, Marvel cannot be selected and nothing
			// is downloaded.
			Game.Do("click CategorySelectorController AllCategoriesSelected 0", "click CategorySelectorController ChangeCategoryValue Marvel",
				"click CategorySelectorController BuyQuestionsPack", "wait 1", "click CategorySelectorController ChangeCategoryValue Marvel");
			Assert.Equal("N", Configuracion.getPurchase(id));
			Assert.Equal("0", Flags("Marvel")[0]);
			Assert.False(File.Exists(file));

			UnityPurchasing.PaymentsSucceed = true;
			Game.Do("click CategorySelectorController BuyQuestionsPack");
			// The download is read from the disk in real time, not game time.
			Assert.True(SpinWait.SpinUntil(() => { Game.Do("wait 0.1"); return File.Exists(file); }, 5000));
			Assert.Equal("Y", Configuracion.getPurchase(id));
			Game.Do("click CategorySelectorController ChangeCategoryValue Marvel");
			Assert.Equal("1", Flags("Marvel")[0]);

			// Marvel is the only selected category, so its one question is the first one asked.
			Game.Do("click CategorySelectorController CheckCategories", "click CategorySelectorController CheckDifficulty 4", "click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
			Assert.Equal("Pack question?", Game.Get<ShowQuestionManager>().questionText.text);
		} finally {
			// Undoes the purchase and removes the downloaded file and the temporary folder, so the
			// pack is unbought for the next test.
			UnityPurchasing.PaymentsSucceed = false;
			Configuracion.changePurchase(id, "N");
			if (File.Exists(file))
				File.Delete(file);
			Directory.Delete(pack, true);
			Csc.AllCategoriesSelected(1);
		}
	}
}

/*
 * Checks start-up and language handling. A first start installs the save files, hex-encodes the
 * purchases file and opens the main menu in Spanish. A separate player process fills in missing
 * files without touching existing ones. The language picker opens only on the first entry, and a
 * language change updates every text and is stored in the config file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SaveFilesManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class StartTests
{
	[Fact]
	public void FirstStartInstallsTheSaveFilesAndOpensTheMainMenuInTheSavedLanguage()
	{
		// With no cloud save yet, the start-up cloud load switches to the error screen: it stays off here.
		Configuracion.changeConfig("cloudAutosave", "0");
		try {
			Game.Start();
			string data = Application.persistentDataPath;
			foreach (string file in new[] { "GameConfig/config.xml", "GameConfig/sco.xml", "QNS.xml", "PD.xml" })
				Assert.True(File.Exists(Path.Combine(data, file)), file);
			// The purchases file holds no raw '<', but decoding it gives XML that lists the Marvel
			// package item.
			string purchases = File.ReadAllText(data + "/GameConfig/config2.bin");
			Assert.DoesNotContain("<", purchases);
			Assert.Contains("<Item name=\"com_unity3d_questionspack_packagemarvel\">", new HexaParser().HexaTextToString(purchases));
			Assert.Contains("QuestionNumberSeen=\"", File.ReadAllText(data + "/QNS.xml"));

			Assert.True(Game.Screen("initCanvas").activeSelf);
			// Show lists each label with its text, and "Jugar" confirms the Spanish default.
			Assert.Contains("Label_Play: Jugar", Game.Show());
			Assert.Equal("Titles/TITLE_SP", Game.Get<TitleManager>().titleImage.sprite.name);
			Assert.Equal("Idiomas/sp", Game.Get<FlagManager>().flagImage.sprite.name);
		} finally {
			// Cloud autosave is switched back on even if an assertion fails, so later tests start
			// with it enabled.
			Configuracion.changeConfig("cloudAutosave", "1");
		}

		// A start with some save files missing installs them and keeps the saved scores and player data.
		string kept = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(kept + "/GameConfig");
		File.WriteAllText(kept + "/GameConfig/sco.xml", File.ReadAllText(Install.getFichScores()).Replace("<Item name=\"bestScore_1\">0</Item>", "<Item name=\"bestScore_1\">500</Item>"));
		File.WriteAllText(kept + "/PD.xml", "<PlayerData><ListPlayerData><PlayerData PlayerData=\"Ana\" /></ListPlayerData></PlayerData>");
		// A separate process is needed so that the player reads a different data folder. That
		// folder holds only a scores file with bestScore_1 raised to 500 and a player file with
		// one player.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["UNITY_PERSISTENT_DATA_PATH"] = kept;
		using (Process player = Process.Start(start)) {
			// Closing standard input gives the player no commands. Reading all of its output keeps
			// it from stalling on a full pipe before it exits.
			player.StandardInput.Close();
			player.StandardOutput.ReadToEnd();
			player.WaitForExit();
		}
		Assert.True(File.Exists(kept + "/GameConfig/config.xml"));
		Assert.Contains("<Item name=\"bestScore_1\">500</Item>", File.ReadAllText(kept + "/GameConfig/sco.xml"));
		Assert.Contains("PlayerData=\"Ana\"", File.ReadAllText(kept + "/PD.xml"));
		Directory.Delete(kept, true);
	}

	[Fact]
	public void LanguagePickerOpensOnlyOnTheVeryFirstEntry()
	{
		// With firstEntry at 0, a start opens the picker and sets the flag to 1, so the second
		// build and start skip it.
		Configuracion.changeConfig("firstEntry", "0");
		GameScene.Build();
		GameScene.Start();
		Assert.True(Game.Screen("languageCanvas").activeSelf);
		Assert.Equal("1", Configuracion.getConfig("firstEntry"));
		GameScene.Build();
		GameScene.Start();
		Assert.False(Game.Screen("languageCanvas").activeSelf);
	}

	[Fact]
	public void ChangingTheLanguageChangesEveryTextTheTitleAndTheFlagAndIsSaved()
	{
		Game.Start();
		try {
			// The language screen is opened and given its downloading frame, and then English is
			// chosen. That returns the game to the main menu.
			Game.Do("click MenuWindowManager ChangeMenu 6", "click LanguageManager SetDownloadingFrame @downloadingFrame", "click LanguageManager CheckLaguagePackages en-UK");
			Assert.True(Game.Screen("initCanvas").activeSelf);
			Assert.False(Game.Screen("languageCanvas").activeSelf);
			Assert.Contains("Label_Play: Play", Game.Show());
			// FindObjectsOfTypeAll also returns inactive objects, so only Texts active in the
			// hierarchy are checked, each against the string keyed by its object's name.
			foreach (Text text in Resources.FindObjectsOfTypeAll(typeof(LanguageManager)).Select(l => ((LanguageManager)l).GetComponent<Text>()).Where(t => t != null && t.gameObject.activeInHierarchy))
				Assert.Equal(LanguageManager.getString(text.name), text.text);
			Assert.Contains("New questions", Game.Get<FreeRewards>().text_resume2.text);
			Assert.Equal("Titles/TITLE_EN", Game.Get<TitleManager>().titleImage.sprite.name);
			Assert.Equal("Idiomas/uk", Game.Get<FlagManager>().flagImage.sprite.name);
			Assert.Equal("en-UK", Configuracion.getConfig("language"));
			Assert.Contains("<Item name=\"language\">en-UK</Item>", File.ReadAllText(Install.getFichConfig()));
		} finally {
			// Spanish is restored even if an assertion fails, because other tests expect the
			// Spanish texts.
			Game.Get<LanguageManager>().changeLanguage("es-SP");
		}
	}
}

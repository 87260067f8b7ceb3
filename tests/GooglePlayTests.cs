/*
 * Tests of the Google Play side of the game, run through the Game helper: the sign-in console,
 * achievement and leaderboard reports, and saving to and loading from the cloud. Each test builds
 * a fresh scene with Game.Start, which also lets the start-up cloud load finish. Two tests share
 * PlayOnePlayerGameToTheEnd, because reaching the end screen is what reports progress and writes
 * the save. Settings a test changes are put back in finally blocks, since they outlast the test.
 * The xUnit "Game" collection keeps these tests from running in parallel with the other classes
 * that drive the same scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class GooglePlayTests
{
	// Four questions run out of time, the continue is declined: the end screen, which reports and saves.
	static void PlayOnePlayerGameToTheEnd()
	{
		Game.Do(Printed.QuickGame);
		// Each time-out takes one life, so from four lives the fourth one leaves none and brings
		// up the continue frame, which the exit click then declines.
		for (int question = 0; question < 4; question++)
			Game.Do("click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9", "wait 35", "click TestCreation ManageNextQuestion");
		Game.Do("click ShowQuestionManager ManageContinueFrameExitButton", "wait 1");
		Assert.True(Game.Screen("endOfGameCanvas").activeSelf);
	}

	[Fact]
	public void ConsoleSignsInAndOutShowingThePlayersName()
	{
		Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER_NAME", "Ana");
		try {
			Game.Start();
			Game.Do("click MenuWindowManager ChangeMenu 1");
			GooglePlayManager play = Game.Get<GooglePlayManager>();
			// The order matters: the console opens signed in, disconnecting then shows the
			// disconnected text, and connecting shows the name again.
			string[] clicks = { "OpenPlayGamesConsole", "DisconnectGooglePlay", "ConnectGooglePlay" }; // signed in at start
			foreach (string click in clicks) {
				Game.Do("click GooglePlayManager " + click);
				bool signedIn = click != "DisconnectGooglePlay";
				Assert.True(play.googlePlayConsole.activeSelf);
				Assert.Equal(signedIn ? "Ana" : LanguageManager.getString("Text_Disconnected"), play.text_userName.text);
				// The three signed-in buttons show together only while signed in, and the log-in
				// button only while signed out.
				Assert.Equal(signedIn, play.button_logOut.activeSelf && play.button_achievements.activeSelf && play.button_leaderboards.activeSelf);
				Assert.Equal(!signedIn, play.button_logIn.activeSelf);
			}
		} finally {
			Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER_NAME", null);
		}
	}

	[Fact]
	public void PlayUnlocksAndProgressesAchievementsAndReportsTheScore()
	{
		Game.Start();
		// The game's four time-outs add four steps, as the "4 steps" line shows, and pass the
		// 50th, so the achievement is also reported at 100%.
		Configuracion.changeConfig("numberOfTimeOuts", "49"); // the 50th time-out unlocks achievement 13
		PlayOnePlayerGameToTheEnd();
		string shown = Printed.By("click GooglePlayManager ShowAchievements", "click GooglePlayManager ShowLeaderBoards");
		Assert.Contains("ACHIEVEMENT_ID_13: 100%", shown);
		Assert.Contains("ACHIEVEMENT_ID_13: 4 steps", shown);
		// Every question timed out, so the game scored nothing and leaderboard 1 gets 0.
		Assert.Contains("ACHIEVEMENT_ID_10: 0 steps", shown);
		Assert.Contains("LEADERBOARD_ID_1: 0", shown);

		// -1 marks that the callback has not run yet.
		int best = -1;
		GooglePlayManager play = Game.Get<GooglePlayManager>();
		play.ReportScore(2, 250);
		play.ReadBestScore(2, score => best = score);
		// Without this frame the callback would not have run and best would still be -1.
		Game.Do("wait 0"); // the scores load on a later frame
		Assert.Equal(250, best);
	}

	[Fact]
	public void AGameIsSavedToTheCloudAndANewerSaveRestoresSettingsScoresAndPurchases()
	{
		Game.Start();
		string save = Path.Combine(Application.persistentDataPath, "PlayGamesSaves", "TF_savedGame.sav");
		// Taken a second early, so a save written right after still reads as later despite the
		// file time's resolution.
		DateTime played = DateTime.UtcNow.AddSeconds(-1);
		PlayOnePlayerGameToTheEnd();
		Assert.True(File.GetLastWriteTimeUtc(save) > played);

		string pack = "com_unity3d_questionspack_packagemarvel", bought = Configuracion.getPurchase(pack);
		string version = Configuracion.getConfig("configVersion"), cog = Configuracion.getConfig("cog");
		// Sized 21 so that slots 1 to 20 index the array directly.
		string[] names = new string[21];
		for (int slot = 1; slot <= 20; slot++)
			names[slot] = Configuracion.getScore("bestScore_" + slot + "_name");
		try {
			for (int slot = 1; slot <= 20; slot++)
				Configuracion.changeScore("bestScore_" + slot + "_name", "changed");
			Configuracion.changeConfig("cog", "77");
			Configuracion.changePurchase(pack, "changed");
			// With the device's version set to 0, the cloud save counts as newer, so the load
			// applies it and overwrites each changed value.
			Configuracion.changeConfig("configVersion", "0"); // this device is behind the cloud

			Game.Do("click GooglePlayManager LoadFromCloud", "wait 1");
			Assert.Equal(version, Configuracion.getConfig("configVersion"));
			Assert.Equal(cog, Configuracion.getConfig("cog"));
			for (int slot = 1; slot <= 20; slot++)
				Assert.Equal(names[slot], Configuracion.getScore("bestScore_" + slot + "_name"));
			Assert.Equal(bought, Configuracion.getPurchase(pack));
			// After a restore, the small message screen is shown.
			Assert.True(Game.Screen("smallMessageCanvas").activeSelf);
		} finally {
			for (int slot = 1; slot <= 20; slot++)
				Configuracion.changeScore("bestScore_" + slot + "_name", names[slot]);
			Configuracion.changeConfig("cog", cog);
			Configuracion.changePurchase(pack, bought);
			Configuracion.changeConfig("configVersion", version);
		}
	}

	[Fact]
	public void ACloudSaveNotNewerThanTheDeviceIsNotAppliedAndUnreadableDataIsReported()
	{
		Game.Start();
		string wildcards = Configuracion.getConfig("extraW1");
		try {
			// The save just written is not newer than the device, so the load afterwards leaves
			// the local 9 in place.
			Game.Do("click GooglePlayManager SaveToCloud TF_savedGame", "wait 1");
			Configuracion.changeConfig("extraW1", "9");
			Game.Do("click GooglePlayManager LoadFromCloud", "wait 1");
			Assert.Equal("9", Configuracion.getConfig("extraW1"));

			// A failed open of the start-up load writes nothing over the cloud save.
			string save = Path.Combine(Application.persistentDataPath, "PlayGamesSaves", "TF_savedGame.sav");
			byte[] cloud = File.ReadAllBytes(save);
			// A failed open with no saved game still has to leave the file on disk byte for byte
			// as it was.
			Game.Get<GooglePlayManager>().SavedGameOpened(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.BadInputError, null);
			Game.Do("wait 1");
			Assert.Equal(cloud, File.ReadAllBytes(save));

			// Three bytes are not a readable bundle: the result is null and the error text on
			// screen reports it.
			Assert.Null(SaveDataBundle.FromByteArray(new byte[] { 1, 2, 3 }));
			Assert.StartsWith("Error when reading stream", GameObject.Find("ErrorText").GetComponent<UnityEngine.UI.Text>().text);
		} finally {
			Configuracion.changeConfig("extraW1", wildcards);
		}
	}
}

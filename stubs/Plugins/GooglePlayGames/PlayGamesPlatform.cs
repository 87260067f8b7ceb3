// Stand-in for the Google Play Games plug-in: the social platform that GooglePlayManager
// activates. Sign-in is local (the player's name is the PLAY_GAMES_PLAYER_NAME environment
// variable, "Player" by default); achievements and scores are kept for the run and printed by the
// "UI" calls; saved games are files (see LocalSavedGameClient).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static PlayGamesPlatform instance;

		private readonly PlayGamesClientConfiguration configuration;
		private readonly LocalPlayer player = new LocalPlayer();
		private readonly Dictionary<string, double> achievementProgress = new Dictionary<string, double>();
		private readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
		private readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
		private ISavedGameClient savedGameClient;

		private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			this.configuration = configuration;
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			instance = new PlayGamesPlatform(configuration);
		}

		// Without InitializeInstance the platform runs with an empty configuration.
		public static PlayGamesPlatform Instance {
			get {
				if (instance == null)
					instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
				return instance;
			}
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return player; } }

		internal bool IsAuthenticated() { return player.authenticated; }

		// Saved games must be enabled in the configuration, as GooglePlayManager does.
		public ISavedGameClient SavedGame {
			get {
				if (!configuration.EnableSavedGames) {
					Debug.LogError("PlayGames: saved games are not enabled in the client configuration");
					return null;
				}
				if (savedGameClient == null)
					savedGameClient = new LocalSavedGameClient(this);
				return savedGameClient;
			}
		}

		public void SignOut()
		{
			player.SignOut();
		}

		// Reports need a signed-in player; a progress never goes down.
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!player.authenticated) {
				callback(false);
				return;
			}
			double kept;
			if (!achievementProgress.TryGetValue(achievementID, out kept) || progress > kept)
				achievementProgress[achievementID] = progress;
			callback(true);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (!player.authenticated) {
				callback(false);
				return;
			}
			int kept;
			achievementSteps.TryGetValue(achievementID, out kept);
			achievementSteps[achievementID] = kept + steps;
			callback(true);
		}

		// A leaderboard keeps the best score reported to it.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!player.authenticated) {
				callback(false);
				return;
			}
			long kept;
			if (!bestScores.TryGetValue(board, out kept) || score > kept)
				bestScores[board] = score;
			callback(true);
		}

		public ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard(this);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("PlayGames achievements of " + player.userName + ": " + achievementProgress.Count + " reported, " + achievementSteps.Count + " incremented");
			foreach (KeyValuePair<string, double> achievement in achievementProgress)
				Debug.Log("  " + achievement.Key + ": " + achievement.Value + "%");
			foreach (KeyValuePair<string, int> achievement in achievementSteps)
				Debug.Log("  " + achievement.Key + ": " + achievement.Value + " steps");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("PlayGames leaderboards of " + player.userName + ": " + bestScores.Count);
			foreach (KeyValuePair<string, long> board in bestScores)
				Debug.Log("  " + board.Key + ": " + board.Value);
		}

		private class LocalPlayer : ILocalUser
		{
			private string name = string.Empty;

			public bool authenticated { get; private set; }
			public string userName { get { return authenticated ? name : string.Empty; } }

			public void Authenticate(Action<bool> callback)
			{
				name = Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER_NAME");
				if (string.IsNullOrEmpty(name))
					name = "Player";
				authenticated = true;
				Debug.Log("PlayGames: signed in as " + name);
				callback(true);
			}

			public void SignOut()
			{
				authenticated = false;
				Debug.Log("PlayGames: signed out");
			}
		}

		// LoadScores answers on a later frame, as the service answers asynchronously: false when
		// signed out, else true with the kept best score (0 when none was reported).
		private class Leaderboard : ILeaderboard
		{
			private readonly PlayGamesPlatform platform;

			public Leaderboard(PlayGamesPlatform platform)
			{
				this.platform = platform;
			}

			public string id { get; set; }
			public IScore localUserScore { get; private set; }

			public void LoadScores(Action<bool> callback)
			{
				SceneManager.Defer(() => {
					if (!platform.player.authenticated) {
						callback(false);
						return;
					}
					long best;
					platform.bestScores.TryGetValue(id ?? string.Empty, out best);
					localUserScore = new Score(best);
					callback(true);
				});
			}
		}

		private class Score : IScore
		{
			public Score(long value)
			{
				this.value = value;
			}

			public long value { get; private set; }
		}
	}
}

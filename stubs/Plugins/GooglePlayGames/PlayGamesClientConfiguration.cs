// Stand-in for the Google Play Games plug-in: the client configuration that GooglePlayManager
// builds before activating the platform.
namespace GooglePlayGames
{
	public class PlayGamesClientConfiguration
	{
		private readonly bool savedGamesEnabled;

		private PlayGamesClientConfiguration(bool savedGamesEnabled)
		{
			this.savedGamesEnabled = savedGamesEnabled;
		}

		internal bool EnableSavedGames { get { return savedGamesEnabled; } }

		public class Builder
		{
			private bool savedGamesEnabled;

			public Builder EnableSavedGames()
			{
				savedGamesEnabled = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration(savedGamesEnabled);
			}
		}
	}
}

// Stand-in for the Google Play Games plug-in: the saved-game API that GooglePlayManager calls
// (the client interface, its metadata, the update builder and the answer codes).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus
	{
		Success,
		AuthenticationError,
		BadInputError,
	}

	public enum SelectUIStatus
	{
		SavedGameSelected,
		UserClosedUI,
		AuthenticationError,
	}

	// Each save name is one file here, so there is never a conflict to resolve.
	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime,
	}

	public interface ISavedGameMetadata
	{
		string Filename { get; }
		string Description { get; }
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
	}

	public class SavedGameMetadataUpdate
	{
		private SavedGameMetadataUpdate(string description, TimeSpan? playedTime)
		{
			UpdatedDescription = description;
			UpdatedPlayedTime = playedTime;
		}

		// null where the update leaves the save's value as it is.
		internal string UpdatedDescription { get; private set; }
		internal TimeSpan? UpdatedPlayedTime { get; private set; }

		public class Builder
		{
			private string description;
			private TimeSpan? playedTime;

			public Builder WithUpdatedDescription(string description)
			{
				this.description = description;
				return this;
			}

			public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
			{
				this.playedTime = playedTime;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return new SavedGameMetadataUpdate(description, playedTime);
			}
		}
	}
}

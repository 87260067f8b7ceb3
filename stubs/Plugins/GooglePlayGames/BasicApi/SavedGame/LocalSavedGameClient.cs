// Stand-in for the Google Play Games plug-in: the saved-game client. Each save is one file,
// <persistentDataPath>/PlayGamesSaves/<name>.sav (description, played time, then the data), so a
// save written in one run loads in the next. Every answer comes on a later frame, as the service
// answers asynchronously.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GooglePlayGames.BasicApi.SavedGame
{
	internal class LocalSavedGameClient : ISavedGameClient
	{
		private const string Extension = ".sav";
		private readonly PlayGamesPlatform platform;

		public LocalSavedGameClient(PlayGamesPlatform platform)
		{
			this.platform = platform;
		}

		private static string Folder { get { return Path.Combine(Application.persistentDataPath, "PlayGamesSaves"); } }

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			SceneManager.Defer(() => {
				if (!platform.IsAuthenticated())
					callback(SavedGameRequestStatus.AuthenticationError, null);
				else if (!IsValidName(filename))
					callback(SavedGameRequestStatus.BadInputError, null);
				else
					callback(SavedGameRequestStatus.Success, ReadMetadata(filename, true));
			});
		}

		// Picks the most recently written save; with creation allowed and no save yet, a new save
		// with an empty name, which the caller names when it opens it.
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			SceneManager.Defer(() => {
				if (!platform.IsAuthenticated()) {
					callback(SelectUIStatus.AuthenticationError, null);
					return;
				}
				// The plugin shows the player a list to choose from. This stub shows none and
				// takes the newest file by write time.
				FileInfo latest = Directory.Exists(Folder)
					? new DirectoryInfo(Folder).GetFiles("*" + Extension).OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault()
					: null;
				if (latest != null)
					callback(SelectUIStatus.SavedGameSelected, ReadMetadata(Path.GetFileNameWithoutExtension(latest.Name), false));
				else if (showCreateSaveUI)
					callback(SelectUIStatus.SavedGameSelected, new LocalSavedGameMetadata(string.Empty, string.Empty, TimeSpan.Zero, false));
				else
					callback(SelectUIStatus.UserClosedUI, null);
			});
		}

		// A save that was opened but never written has no data: the answer is null.
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			SceneManager.Defer(() => {
				SavedGameRequestStatus status = Check(metadata);
				if (status != SavedGameRequestStatus.Success) {
					completedCallback(status, null);
					return;
				}
				byte[] data = null;
				if (File.Exists(PathOf(metadata.Filename))) {
					using (BinaryReader reader = new BinaryReader(File.OpenRead(PathOf(metadata.Filename)))) {
						reader.ReadString();
						reader.ReadInt64();
						data = reader.ReadBytes(reader.ReadInt32());
					}
				}
				completedCallback(SavedGameRequestStatus.Success, data);
			});
		}

		// Writes the data with the updated description and played time, and closes the save.
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			SceneManager.Defer(() => {
				SavedGameRequestStatus status = Check(metadata);
				// A null update or null data answers BadInputError here. The plugin's client
				// checks these arguments and throws instead.
				if (status != SavedGameRequestStatus.Success || updateForMetadata == null || updatedBinaryData == null) {
					callback(status == SavedGameRequestStatus.Success ? SavedGameRequestStatus.BadInputError : status, null);
					return;
				}
				LocalSavedGameMetadata open = (LocalSavedGameMetadata)metadata;
				string description = updateForMetadata.UpdatedDescription ?? open.Description;
				TimeSpan playedTime = updateForMetadata.UpdatedPlayedTime ?? open.TotalTimePlayed;
				Directory.CreateDirectory(Folder);
				using (BinaryWriter writer = new BinaryWriter(File.Create(PathOf(open.Filename)))) {
					writer.Write(description);
					writer.Write(playedTime.Ticks);
					writer.Write(updatedBinaryData.Length);
					writer.Write(updatedBinaryData);
				}
				open.IsOpen = false;
				callback(SavedGameRequestStatus.Success, new LocalSavedGameMetadata(open.Filename, description, playedTime, false));
			});
		}

		private SavedGameRequestStatus Check(ISavedGameMetadata metadata)
		{
			if (!platform.IsAuthenticated())
				return SavedGameRequestStatus.AuthenticationError;
			LocalSavedGameMetadata local = metadata as LocalSavedGameMetadata;
			if (local == null || !local.IsOpen || !IsValidName(local.Filename))
				return SavedGameRequestStatus.BadInputError;
			return SavedGameRequestStatus.Success;
		}

		private static bool IsValidName(string filename)
		{
			return !string.IsNullOrEmpty(filename) && filename != "." && filename != ".."
				&& filename.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
		}

		private static string PathOf(string filename)
		{
			return Path.Combine(Folder, filename + Extension);
		}

		private static LocalSavedGameMetadata ReadMetadata(string filename, bool open)
		{
			string description = string.Empty;
			TimeSpan playedTime = TimeSpan.Zero;
			if (File.Exists(PathOf(filename))) {
				using (BinaryReader reader = new BinaryReader(File.OpenRead(PathOf(filename)))) {
					description = reader.ReadString();
					playedTime = TimeSpan.FromTicks(reader.ReadInt64());
				}
			}
			return new LocalSavedGameMetadata(filename, description, playedTime, open);
		}
	}

	internal class LocalSavedGameMetadata : ISavedGameMetadata
	{
		public LocalSavedGameMetadata(string filename, string description, TimeSpan totalTimePlayed, bool isOpen)
		{
			Filename = filename;
			Description = description;
			TotalTimePlayed = totalTimePlayed;
			IsOpen = isOpen;
		}

		public string Filename { get; private set; }
		public string Description { get; private set; }
		internal TimeSpan TotalTimePlayed { get; private set; }
		internal bool IsOpen { get; set; }

		public override string ToString()
		{
			return "[saved game \"" + Filename + "\": " + Description + "]";
		}
	}
}

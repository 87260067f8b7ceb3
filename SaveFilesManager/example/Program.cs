/*
 * Values for two user ids go in through the single SaveFiles instance. They are written with
 * SaveContentIntoFile and reloaded with ReloadData before any getter runs, so what is printed
 * comes from the reloaded data and not straight from the setters.
 */
using System;
using SaveFilesManager;

/// <summary>
/// Stores values of two users, saves them to the hex-encoded file, reloads it and prints them.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Set before anything is saved or read, so the writing and the reloading both use the same
		// value.
		HexaParser.EncryptionOffest = 5;
		SaveFiles saves = SaveFiles.Instance;
		// With no argument the file is savedgame.bin, relative to the working directory.
		saves.SaveFilePath = args.Length > 0 ? args[0] : "savedgame.bin";
		saves.SetValueIntByUserID("ana", SaveProgress.Tags.MaxLevel, 3);
		saves.IncrementValueIntByUserID("ana", SaveProgress.Tags.TotalScore, 1500);
		saves.SetValueDoubleByUserID("ana", SaveProgress.Tags.PlayedTime, 12.5);
		saves.SetValueFloatByUserID("luis", SaveProgress.Tags.PlayedTime, 3.25f);
		saves.SetValueByUserID("luis", SaveProgress.Tags.PlayerRankingPosName, "Luis");
		saves.AppendValueStringByUserID("luis", SaveProgress.Tags.PlayerRankingPosName, " the second");
		saves.SaveContentIntoFile();

		saves.ReloadData();
		Console.WriteLine("ana: level " + saves.GetValueIntByUserID("ana", SaveProgress.Tags.MaxLevel)
			+ ", score " + saves.GetValueIntByUserID("ana", SaveProgress.Tags.TotalScore)
			+ ", time " + saves.GetValueDoubleByUserID("ana", SaveProgress.Tags.PlayedTime));
		Console.WriteLine("luis: " + saves.GetValueByUserID("luis", SaveProgress.Tags.PlayerRankingPosName)
			+ ", time " + saves.GetValueFloatByUserID("luis", SaveProgress.Tags.PlayedTime));
	}
}

/*
 * Checks the per-user value store and the space-separated hex text its file is written in. The
 * shared store is pointed at a fresh temp file, filled for two users through set, increment and
 * append calls, saved, and then read back from disk by a reload. The parser is also checked
 * directly in both directions.
 */
using System.Globalization;
using System.IO;
using SaveFilesManager;
using Xunit;

[Collection("Game")]
public class SaveFilesTests
{
	[Fact]
	public void ValuesOfTwoUsersAreSavedHexEncodedAndReadBackByAFreshLoad()
	{
		string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("en-GB"); // a dot-decimal culture: the file keeps the Spanish format
		// Instance is shared by every test in the "Game" collection, and those tests run one at a
		// time, so the path is set here before any write.
		SaveFiles saves = SaveFiles.Instance;
		saves.SaveFilePath = path;
		saves.SetValueIntByUserID("ana", "Level", 3);
		saves.IncrementValueIntByUserID("ana", "Level", 2);
		saves.IncrementValueIntByUserID("ana", "Kills", 7);
		saves.SetValueDoubleByUserID("ana", "Time", 12.5);
		saves.IncrementValueDoubleByUserID("ana", "Time", 0.25);
		saves.SetValueFloatByUserID("luis", "Speed", 1.5f);
		saves.SetValueByUserID("luis", "Name", "Lu");
		saves.AppendValueStringByUserID("luis", "Name", "is");
		saves.SetValueByUserID("luis", "Icon", "\U0001F600"); // two UTF-16 code units
		saves.SaveContentIntoFile();

		string hexa = File.ReadAllText(path);
		Assert.DoesNotContain("<", hexa);
		// The saved text begins with the code for '<' and a space, so every character is written
		// as its own space-separated code.
		Assert.StartsWith(new HexaParser().CharToHexa('<') + " ", hexa);

		// This 99 is never saved, so ReloadData brings back the file's values: Level is 3 + 2 = 5,
		// Kills starts from nothing and becomes 7, Time is 12.5 + 0.25 = 12.75 and Name is "Lu" +
		// "is" = "Luis".
		saves.SetValueIntByUserID("ana", "Level", 99);
		saves.ReloadData();
		Assert.Equal(5, saves.GetValueIntByUserID("ana", "Level"));
		Assert.Equal(7, saves.GetValueIntByUserID("ana", "Kills"));
		Assert.Equal(12.75, saves.GetValueDoubleByUserID("ana", "Time"));
		Assert.Equal(1.5f, saves.GetValueFloatByUserID("luis", "Speed"));
		Assert.Equal("Luis", saves.GetValueByUserID("luis", "Name"));
		Assert.Equal("\U0001F600", saves.GetValueByUserID("luis", "Icon"));
		// A user's missing int key gives null, while a string for an unknown user gives an empty
		// string.
		Assert.Null(saves.GetValueIntByUserID("luis", "Level"));
		Assert.Equal(string.Empty, saves.GetValueByUserID("nobody", "Name"));
		CultureInfo.CurrentCulture = culture;
	}

	[Fact]
	public void HexaParserShiftsEachCharacterByTheOffsetBothWays()
	{
		HexaParser parser = new HexaParser();
		// The expected codes follow from the offset of 5 set in Setup. Every code, the last
		// included, is followed by a space, and decoding keeps that trailing space.
		Assert.Equal("41 48 74 73 6B 6E 6C 43 ", parser.StringTextToHexa("<Config>"));
		Assert.Equal("<Config> ", parser.HexaTextToString("41 48 74 73 6B 6E 6C 43 "));
	}
}

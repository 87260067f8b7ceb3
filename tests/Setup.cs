using System;
using System.IO;
using System.Runtime.CompilerServices;
using SaveFilesManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Game")]
public class GameCollection
{
}

static class Setup
{
	// Install and Configuracion read their files once per process: one data folder for the whole run.
	[ModuleInitializer]
	internal static void Init()
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);
		HexaParser.EncryptionOffest = 5;
	}
}

using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player program's scene and commands, as the tests drive them: a fresh scene, typed
/// commands, and what they printed.
/// </summary>
static class Game
{
	public static StringWriter Output = new StringWriter();

	// Builds and starts the scene, then lets the start-up loading (the cloud load tries) finish.
	public static void Start()
	{
		GameScene.Build();
		GameScene.Start();
		SceneManager.Run(8);
		Do("click languageCanvas SetActive false");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Execute(command, Output);
	}

	public static string Show()
	{
		StringWriter screen = new StringWriter();
		Commands.Show(screen);
		return screen.ToString();
	}

	public static T Get<T>() where T : Component
	{
		return GameScene.Find<T>();
	}

	public static GameObject Screen(string name)
	{
		return (GameObject)typeof(MenuWindowManager).GetField(name).GetValue(Get<MenuWindowManager>());
	}
}

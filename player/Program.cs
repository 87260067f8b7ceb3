using System;
using System.IO;

/// <summary>
/// The player: builds the scene, starts it and reads commands, one a line, from standard input or
/// from the file named as the argument.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		GameScene.Build();
		GameScene.Start();
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null && Commands.Execute(line, Console.Out)) {
		}
	}
}

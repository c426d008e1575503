using System;
using System.Globalization;
using System.IO;

/// <summary>
/// The start: Unity's part (build settings, scenes, frames) and the player's typed commands, one a
/// line, from the file named as the argument or from standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Start();
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Commands.Run(line)) break;
		}
	}
}

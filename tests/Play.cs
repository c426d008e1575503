using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the start: new save folder, engine reset, static events and the rate-me flag of
/// the last run let go, then the first scene. Lines are typed commands; Show returns what `show` prints.
/// </summary>
public class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Play(params string[] lines)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		Environment.SetEnvironmentVariable("GAMECENTER_SIGNED_IN", null);
		Console.SetOut(output);
		Restart();
		Run(lines);
	}

	/// <summary>
	/// The game is closed and started again on the same save folder.
	/// </summary>
	public static void Restart()
	{
		Engine.Reset();
		foreach (Type type in typeof(Shoot).Assembly.GetTypes())
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
			}
		}
		MainMenuController.ratedShow = false;
		Scenes.Start();
	}

	/// <summary>
	/// Starts as a guest and goes on to the menu of levels, its cheat buttons shown.
	/// </summary>
	public static Play ToMenu(params string[] lines)
	{
		Play play = new Play("call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1", "call PlayerController.InitialPlayButton", "call selectionMenuGUIController.GoHistoryMode", "call Cheats.ShowOrHide");
		play.Run(lines);
		return play;
	}

	public void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	public string Show()
	{
		int start = output.GetStringBuilder().Length;
		Commands.Show();
		return output.ToString().Substring(start);
	}

	/// <summary>
	/// Everything printed so far.
	/// </summary>
	public string Output { get { return output.ToString(); } }

	public void Dispose()
	{
		Console.SetOut(console);
	}
}

// Stand-in for the Game Center plug-in's saved games: each save is a file named after it under
// persistentDataPath/GameCenter; fetch and save answer at once and fail when not signed in.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ISN_GameSaves : SA.Common.Pattern.Singleton<ISN_GameSaves>
{
	public static event Action<GK_FetchResult> ActionSavesFetched;
	public static event Action<GK_SaveResult> ActionGameSaved;

	internal static string Folder
	{
		get
		{
			string folder = Path.Combine(Application.persistentDataPath, "GameCenter");
			Directory.CreateDirectory(folder);
			return folder;
		}
	}

	public void FetchSavedGames()
	{
		GK_FetchResult result = new GK_FetchResult();
		if (!GameCenterManager.IsPlayerAuthenticated) result.Error = new GK_Error("Player not authenticated");
		else
		{
			foreach (string file in Directory.GetFiles(Folder)) result.SavedGames.Add(new GK_SavedGame(file));
		}
		if (ActionSavesFetched != null) ActionSavesFetched(result);
	}

	public void SaveGame(byte[] data, string name)
	{
		GK_SaveResult result = new GK_SaveResult();
		if (!GameCenterManager.IsPlayerAuthenticated) result.Error = new GK_Error("Player not authenticated");
		else
		{
			try
			{
				File.WriteAllBytes(Path.Combine(Folder, name), data);
			}
			catch (Exception e)
			{
				result.Error = new GK_Error(e.Message);
			}
		}
		if (ActionGameSaved != null) ActionGameSaved(result);
	}
}

// Stand-in for the Game Center plug-in's saved-game types: results succeed when they carry no
// error; a saved game reads its file when LoadData is called.
using System;
using System.Collections.Generic;
using System.IO;

public class GK_Error
{
	public readonly string Message;

	public GK_Error(string message) { Message = message; }
}

public class GK_Result
{
	public GK_Error Error;

	public bool IsSucceeded { get { return Error == null; } }
}

public class GK_SaveResult : GK_Result
{
}

public class GK_FetchResult : GK_Result
{
	public List<GK_SavedGame> SavedGames = new List<GK_SavedGame>();
}

public class GK_SaveDataLoaded : GK_Result
{
	public GK_SavedGame SavedGame;
}

public class GK_SavedGame
{
	readonly string file;

	public event Action<GK_SaveDataLoaded> ActionDataLoaded;

	public GK_SavedGame(string file) { this.file = file; }

	public string Name { get { return Path.GetFileName(file); } }
	public DateTime ModificationDate { get { return File.GetLastWriteTime(file); } }
	public byte[] Data { get; private set; }

	public void LoadData()
	{
		GK_SaveDataLoaded result = new GK_SaveDataLoaded { SavedGame = this };
		try
		{
			Data = File.ReadAllBytes(file);
		}
		catch (Exception e)
		{
			result.Error = new GK_Error(e.Message);
		}
		if (ActionDataLoaded != null) ActionDataLoaded(result);
	}
}

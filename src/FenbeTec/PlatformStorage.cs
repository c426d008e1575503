using System;
using System.Text;
using UnityEngine;

namespace FenbeTec
{
	/// <summary>
	/// Per-platform saved game. Games travel as JsonUtility text in bytes; the platform only loads
	/// and saves the bytes under fileName and answers through OnDataLoaded and OnDataSaved.
	/// </summary>
	public abstract class PlatformStorage : MonoBehaviour, IPersistentGame {
		public string fileName;

		public event Action<object, RequestResult> OnGameLoad = delegate { };
		public event Action<RequestResult> OnGameSave = delegate { };

		private Type loadType;

		public void Load<T>()
		{
			loadType = typeof(T);
			LoadData();
		}

		public void Save<T>(T data)
		{
			SaveData(Encoding.UTF8.GetBytes(JsonUtility.ToJson(data)));
		}

		public abstract void ShowSavedGames();

		protected abstract void LoadData();

		protected abstract void SaveData(byte[] data);

		/// <summary>
		/// Data that does not read as the requested type is reported as Fail.
		/// </summary>
		protected void OnDataLoaded(byte[] data, RequestResult result)
		{
			object game = null;
			if (result == RequestResult.Success)
			{
				try
				{
					game = JsonUtility.FromJson(Encoding.UTF8.GetString(data), loadType);
				}
				catch (Exception e)
				{
					Debug.LogWarning("Saved game unreadable: " + e.Message);
				}
				if (game == null)
				{
					result = RequestResult.Fail;
				}
			}
			OnGameLoad(game, result);
		}

		protected void OnDataSaved(RequestResult result)
		{
			OnGameSave(result);
		}
	}
}

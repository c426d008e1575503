using System.Text;
using UnityEngine;

namespace FenbeTec
{
	/// <summary>
	/// Saved game kept on the device in PlayerPrefs under fileName; used by guest services.
	/// </summary>
	public class LocalStorage : PlatformStorage
	{
		public override void ShowSavedGames()
		{
			Debug.LogWarning("ShowSavedGames called. Local storage has no saved games GUI.");
		}

		protected override void LoadData()
		{
			if (PlayerPrefs.HasKey(fileName))
			{
				OnDataLoaded(Encoding.UTF8.GetBytes(PlayerPrefs.GetString(fileName)), RequestResult.Success);
			}
			else
			{
				OnDataLoaded(null, RequestResult.Empty);
			}
		}

		protected override void SaveData(byte[] data)
		{
			PlayerPrefs.SetString(fileName, Encoding.UTF8.GetString(data));
			PlayerPrefs.Save();
			OnDataSaved(RequestResult.Success);
		}
	}
}

/*
 * Button handlers for a debug panel. They edit the `ResourcesManager` and `PlayerController`
 * values directly. They also save, load or wipe player data through `PlayerDataManager`.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FenbeTec;

public class Cheats : MonoBehaviour {

	public static bool easyCombats = false;

	public Transform showHideButton;
	/// <summary>
	/// Tracks whether the other buttons are currently shown; it starts hidden.
	/// </summary>
	private bool showing = false;

	public void ShowOrHide()
	{
		// The `true` argument also finds inactive buttons, so hidden ones can be shown again.
		UnityEngine.UI.Button[] buttons = gameObject.GetComponentsInChildren<UnityEngine.UI.Button>(true);
		foreach(UnityEngine.UI.Button button in buttons)
		{
			// The toggle button itself is skipped so the panel can always be reopened.
			if(button.gameObject != showHideButton.gameObject)
			{
				button.gameObject.SetActive(!showing);
			}
		}
		// Flipped after the loop, so a single call switches every other button to the same new
		// state.
		showing = !showing;
	}

	public void Give3Energy()
	{
		ResourcesManager.Energy += 3;
	}

	public void Consume1Energy()
	{
		// Energy never drops below zero through this button.
		if(ResourcesManager.Energy > 0) ResourcesManager.Energy --;
	}

	public void Give100Cash()
	{
		ResourcesManager.Cash += 100;
	}

	public void ResetTo0Cash()
	{
		ResourcesManager.Cash = 0;
	}

	public void Give1000Coins()
	{
		ResourcesManager.Coins += 1000;
	}

	public void UnlockNextLevel()
	{
		PlayerController.playerController.levelCount++;
	}

	public void GiveRouletteCount () {
		PlayerController.playerController.rouletteCount++;
	}

	public void Give10OfEachPowerUp () {
		PlayerController.playerController.specialShoots += 10;
		PlayerController.playerController.specialSmallShoots += 10;
		PlayerController.playerController.specialBigShoots += 10;
	}

	public void ResetRecordStoryMode () {
		for (int i=0; i < PlayerController.playerController.levelRecordsScore.Count; i++) {
			PlayerController.playerController.levelRecordsScore[i] = 0;
		}
	}
	public void ResetRecordArcadeMode () {
		for (int i=0; i < PlayerController.playerController.LevelRecordsScoreArcade.Count; i++) {
			PlayerController.playerController.LevelRecordsScoreArcade[i] = 0;
		}
	}

	public void SaveGame () {
		Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData ();
	}

	public void LoadGame() {
		Singleton<PlayerDataManager>.Instance.LoadPlayerData(playerDataLoaded);
	}
	
	/// <summary>
	/// Called back by `LoadPlayerData` with a result code.
	/// </summary>
	public void playerDataLoaded(int resultCode)
	{
		// Loaded data is applied only on a server failure or a successful download; any other code
		// leaves the game unchanged.
		if(resultCode == (int)PlayerDataManager.DataDownloadResultCode.ServerFail ||
		   resultCode == (int)PlayerDataManager.DataDownloadResultCode.ServerDownloadSucessfull)
		{
			Debug.Log("load data from DeleteGameFile from LoadGame");
			Singleton<PlayerDataManager>.Instance.UpdateGameWithPlayerData();
		}
	}

	public void DeleteGameFile () {
		// Saved prefs are wiped, defaults set, and only then pushed into the running game, so no
		// old values are reapplied.
		PlayerPrefs.DeleteAll ();
		Singleton<PlayerDataManager>.Instance.SetPlayerDataDefaultValues ();
		Debug.Log("load data from DeleteGameFile from cheats");
		Singleton<PlayerDataManager>.Instance.UpdateGameWithPlayerData();
	}

	public void EnableAds (bool enable) {
		// Turning ads on means leaving the ads-free state, and turning them off means entering it.
		if (enable) {
			Singleton<AdsManager>.Instance.DisableAdsFree ();
		} else {
			Singleton<AdsManager>.Instance.EnableAdsFree ();
		}
	}

	public void ShowMeRateMe () {
		PlayerPrefs.SetInt ("RATE_ME", 0);
	}

	public void QuitGame() {
		Application.Quit();
	}
}

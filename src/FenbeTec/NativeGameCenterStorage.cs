/*
 * Connects the base storage's load and save requests to Game Center saved games through
 * ISN_GameSaves. Loading fetches all saves, keeps those whose name equals fileName, picks the
 * newest and loads its bytes, then reports through OnDataLoaded. Saving writes the bytes under
 * fileName and reports through OnDataSaved. Each request subscribes a handler just before its
 * call, and that handler unsubscribes itself when it fires, so one call gets one callback. A fetch
 * that finds no matching save is retried after a delay before it is reported as Empty.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SA.Common.Pattern;

namespace FenbeTec
{
	public class NativeGameCenterStorage : PlatformStorage
	{
		/// <summary>
		/// Counts empty fetches in a row; it is reset when a save is found, when a fetch fails, and
		/// when retries run out.
		/// </summary>
		int countSavesEmpty = 0;
		int maxCountSavesEmpty = 5;
		public NativeGameCenterStorage() 
		{

		}

		public override void ShowSavedGames()
		{
			Debug.LogWarning("ShowSavedGames called. GameCenter has no saved games GUI.");
		}

		protected override void LoadData()
		{
			Debug.Log("NativeGameCenterStorage.LoadData");
			ISN_GameSaves.ActionSavesFetched += HandleActionSavesFetched;
			Singleton<ISN_GameSaves>.Instance.FetchSavedGames ();
		}



		protected override void SaveData(byte[] data)
		{
			Debug.Log("NativeGameCenterStorage.SaveData");
			ISN_GameSaves.ActionGameSaved += HandleActionGameSaved;
			Singleton<ISN_GameSaves> .Instance.SaveGame (data,fileName);
		}

		void HandleActionSavesFetched (GK_FetchResult result)
		{
			Debug.Log("NativeGameCenterStorage.HandleActionSavesFetched");
			ISN_GameSaves.ActionSavesFetched -= HandleActionSavesFetched;
			if(result.IsSucceeded) {
				Debug.Log("HandleActionSavesFetched success");
				LogSavedGames(result.SavedGames);
				List<GK_SavedGame> savedGames = FindSavedGames(fileName, result.SavedGames);
				GK_SavedGame mostRecentSavedGame = FindMostRecentSavedGame(savedGames);
				if(mostRecentSavedGame != null) {
					Debug.Log("Most recent saved Game: "+mostRecentSavedGame.ModificationDate.ToLongTimeString());
					countSavesEmpty = 0;
					mostRecentSavedGame.ActionDataLoaded += HandleActionDataLoaded;
					mostRecentSavedGame.LoadData();
				}
				else {
					Debug.Log("No saved game");
					Debug.Log("How many emptysaves did we have with this:" + countSavesEmpty);
					Debug.Log("Max emptysaves until assume it is really empty:" + maxCountSavesEmpty);


					// With the limit at 5, the counter climbs from 0 to 5 over five retries, so
					// the sixth empty fetch in a row reports Empty, after about ten seconds of
					// delays.
					if (countSavesEmpty < maxCountSavesEmpty) 
						//Sometimes the fetch returns no saved games although they exist, so we retry up to maxCountSavesEmpty times until we are sure it is EMPTY
					{
						Debug.Log("Incrementing counter of empty saves");
						countSavesEmpty++;
						// Invoke finds LoadData by name after two seconds, so renaming LoadData
						// breaks the retry without a compile error; the retry subscribes the fetch
						// handler again.
						Invoke ("LoadData", 2);
					} 
					else //ok we really sure it is empty, so we notify to the system
					{
						Debug.Log("Reached max saves, loading...");
						countSavesEmpty = 0;
						OnDataLoaded (null, RequestResult.Empty);
					}


				}
			}
			else {
				Debug.Log("HandleActionSavesFetched fail");
				countSavesEmpty = 0;
				OnDataLoaded(null, RequestResult.Fail);
			}
		}

		void LogSavedGames (List<GK_SavedGame> savedGames) {
			foreach(GK_SavedGame savedGame in savedGames) {
				Debug.Log("Saved game: "+savedGame.Name+". Date: "+savedGame.ModificationDate.ToLongTimeString());
				if(savedGame.Data == null) {
					Debug.Log("Saved game data is null");
				}
				else {
					Debug.Log("Saved game data length: "+savedGame.Data.Length);
				}
				Debug.Log("---");
			}
		}

		void HandleActionDataLoaded (GK_SaveDataLoaded res) {
			Debug.Log("NativeGameCenterStorage.HandleActionDataLoaded");
			// The handler was attached to this one saved game, not to the static event, so it is
			// detached from the same object.
			res.SavedGame.ActionDataLoaded -= HandleActionDataLoaded;
			if(res.IsSucceeded) {
				Debug.Log("HandleActionDataLoaded loaded. data Length: "+res.SavedGame.Data.Length);
				OnDataLoaded(res.SavedGame.Data, RequestResult.Success);
			}
			else {
				Debug.Log("HandleActionDataLoaded failed: "+res.Error.Message);
				OnDataLoaded(null, RequestResult.Fail);
			}
		}

		void HandleActionGameSaved (GK_SaveResult result) {
			Debug.Log("NativeGameCenterStorage.HandleActionGameSaved");
			ISN_GameSaves.ActionGameSaved -= HandleActionGameSaved;
			if(result.IsSucceeded) {
				OnDataSaved(RequestResult.Success);
			}
			else {
				OnDataSaved(RequestResult.Fail);
			}
		}
		
		List<GK_SavedGame> FindSavedGames (string fileName, List<GK_SavedGame> savedGames) {
			List<GK_SavedGame> foundSavedGames = new List<GK_SavedGame>();
			foreach(GK_SavedGame savedGame in savedGames) {
				// String equality here is exact and case-sensitive.
				if(savedGame.Name == fileName) {
					foundSavedGames.Add(savedGame);
				}
			}
			return foundSavedGames;
		}
		
		GK_SavedGame FindMostRecentSavedGame (List<GK_SavedGame> savedGames)
		{
			GK_SavedGame mostRecentSavedGame = null;
			DateTime lastModificationDate = DateTime.MinValue;
			foreach(GK_SavedGame savedGame in savedGames) {
				// A result below 1 also accepts equal dates, so among saves with the same date the
				// last one in the list wins; an empty list returns null.
				if(DateTime.Compare(lastModificationDate, savedGame.ModificationDate) < 1) {
					mostRecentSavedGame = savedGame;
					lastModificationDate = savedGame.ModificationDate;
				}
			}
			return mostRecentSavedGame;
		}
	}

}

/*
 * Contract for saving and loading game data of a type the caller chooses, with results reported
 * through events.
 */
using System;

namespace FenbeTec{
	public interface IPersistentGame {
		event Action<object, RequestResult> OnGameLoad;
		event Action<RequestResult> OnGameSave;
		void Load<T>();
		void Save<T>(T data);
		void ShowSavedGames();
	}
}

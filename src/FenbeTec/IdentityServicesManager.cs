using System;
using UnityEngine;

namespace FenbeTec
{
	/// <summary>
	/// Hands login, saved game and achievement calls to the active PlatformServicesPacket, which
	/// IdentityServicesManagerSwitcher picks.
	/// </summary>
	public class IdentityServicesManager : Singleton<IdentityServicesManager>, IAchievements {

		public PlatformServicesPacket services;

		public event Action<RequestResult> OnLogIn = delegate { };
		public event Action<object, RequestResult> OnGameLoad = delegate { };
		public event Action<RequestResult> OnGameSave = delegate { };

		public bool IsLoggedIn { get { return services.login != null && services.login.IsLoggedIn; } }

		public bool IsGuest { get { return services.login is GuestLogin; } }

		/// <summary>
		/// The previous packet's events are let go, so only the active services report.
		/// </summary>
		public void SetServices(PlatformServicesPacket packet)
		{
			if (services.login != null)
			{
				services.login.OnLogIn -= HandleLogIn;
				services.storage.OnGameLoad -= HandleGameLoad;
				services.storage.OnGameSave -= HandleGameSave;
			}
			services = packet;
			services.login.Initialize();
			services.login.OnLogIn += HandleLogIn;
			services.storage.OnGameLoad += HandleGameLoad;
			services.storage.OnGameSave += HandleGameSave;
		}

		public void LogIn()
		{
			services.login.LogIn();
		}

		public void LogOut()
		{
			services.login.LogOut();
		}

		public void Load<T>()
		{
			services.storage.Load<T>();
		}

		public void Save<T>(T data)
		{
			services.storage.Save<T>(data);
		}

		/// <summary>
		/// Achievements need a signed-in service; before that they are not reported.
		/// </summary>
		public void UnlockAchievement(string achievementId)
		{
			if (IsLoggedIn)
			{
				services.achievements.UnlockAchievement(achievementId);
			}
		}

		public void UpdateAchievementProgress(string achievementId, int steps, int totalSteps)
		{
			if (IsLoggedIn)
			{
				services.achievements.UpdateAchievementProgress(achievementId, steps, totalSteps);
			}
		}

		public void ShowAchievements()
		{
			if (IsLoggedIn)
			{
				services.achievements.ShowAchievements();
			}
		}

		void HandleLogIn(RequestResult result)
		{
			OnLogIn(result);
		}

		void HandleGameLoad(object game, RequestResult result)
		{
			OnGameLoad(game, result);
		}

		void HandleGameSave(RequestResult result)
		{
			OnGameSave(result);
		}
	}
}

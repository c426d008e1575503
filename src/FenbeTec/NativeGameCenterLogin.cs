/*
 * Signs the player in through GameCenterManager. LogIn subscribes to the auth event and starts
 * Init, and the single answer is reported through the login events.
 */
using System;
using UnityEngine;

namespace FenbeTec
{
	public class NativeGameCenterLogin : PlatformLogin {

		public override event Action<RequestResult> OnLogIn = delegate { };
		public override event Action<LoginStatus> OnConnectionChange = delegate { };

		/// <summary>
		/// Read from GameCenterManager on each access rather than stored here.
		/// </summary>
		public override bool IsLoggedIn { get { return GameCenterManager.IsPlayerAuthenticated; } }

		public override void Initialize()
		{
		}

		public override void LogIn()
		{
			// The auth event is static, so the handler removes itself when the answer arrives.
			GameCenterManager.OnAuthFinished += HandleAuthFinished;
			GameCenterManager.Init();
		}

		public override void LogOut()
		{
			Debug.LogWarning("LogOut called. GameCenter players sign out in the device settings.");
		}

		void HandleAuthFinished(bool success)
		{
			GameCenterManager.OnAuthFinished -= HandleAuthFinished;
			// A failed sign-in raises only OnLogIn with Fail and no OnConnectionChange.
			if (success)
			{
				OnConnectionChange(LoginStatus.Connected);
				OnLogIn(RequestResult.Success);
			}
			else
			{
				OnLogIn(RequestResult.Fail);
			}
		}
	}
}

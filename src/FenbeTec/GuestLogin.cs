/*
 * Guest sign-in with no platform call: LogIn sets the flag and reports Connected, then Success;
 * LogOut clears it and reports only Disconnected. Events start as empty delegates, so raising them
 * needs no null check.
 */
using System;

namespace FenbeTec
{
	/// <summary>
	/// Signs in locally at once; services holding it are guest services.
	/// </summary>
	public class GuestLogin : PlatformLogin {
		private bool isLoggedIn;

		public override event Action<RequestResult> OnLogIn = delegate { };
		public override event Action<LoginStatus> OnConnectionChange = delegate { };

		public override bool IsLoggedIn { get { return isLoggedIn; } }

		public override void Initialize()
		{
		}

		public override void LogIn()
		{
			isLoggedIn = true;
			// The status change fires before the login result, so OnLogIn handlers already see
			// IsLoggedIn true.
			OnConnectionChange(LoginStatus.Connected);
			OnLogIn(RequestResult.Success);
		}

		public override void LogOut()
		{
			isLoggedIn = false;
			OnConnectionChange(LoginStatus.Disconnected);
		}
	}
}

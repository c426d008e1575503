/*
 * Contract for a login service that reports login results and connection changes through events.
 */
using System;

namespace FenbeTec{
	public interface IIdentityLogin {
		event Action<RequestResult> OnLogIn;
		event Action<LoginStatus> OnConnectionChange;
		bool IsLoggedIn { get; }
		void LogIn();
		void LogOut();
	}
}

/*
 * Abstract base for login components; subclasses report login results through OnLogIn and status
 * changes through OnConnectionChange.
 */
using UnityEngine;
using System;

namespace FenbeTec
{
	public abstract class PlatformLogin : MonoBehaviour, IIdentityLogin {
		public abstract event Action<RequestResult> OnLogIn;

		public abstract event Action<LoginStatus> OnConnectionChange;

		public abstract bool IsLoggedIn { get; }

		public abstract void Initialize();
		public abstract void LogIn();
		public abstract void LogOut();
	}
}

/*
 * The two connection states passed to IIdentityLogin.OnConnectionChange.
 */
namespace FenbeTec{
	public enum LoginStatus {
		Connected,
		Disconnected
	}
}

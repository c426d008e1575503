/*
 * Interstitial ad callbacks: the internal forms take an integer id, the public forms drop it, and
 * the error forms add a string.
 */
namespace AudienceNetwork
{
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    public delegate void FBInterstitialAdBridgeCallback();

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
}

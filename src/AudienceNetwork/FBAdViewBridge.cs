/*
 * Ad view callbacks: the internal forms take an integer id, the public forms drop it, and the
 * error forms add a string.
 */
namespace AudienceNetwork
{
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    public delegate void FBAdViewBridgeCallback();

    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBAdViewBridgeErrorCallback(string error);
}

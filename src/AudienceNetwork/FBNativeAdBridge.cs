/*
 * Native ad callbacks in internal id-keyed and public forms, error forms carrying a string, and a
 * validation callback that reports a bool.
 */
namespace AudienceNetwork
{
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

    public delegate void FBNativeAdBridgeCallback();

    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBNativeAdBridgeErrorCallback(string error);

    public delegate void FBNativeAdHandlerValidationCallback(bool success);
}

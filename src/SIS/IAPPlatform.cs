namespace SIS{public enum IAPPlatform{GooglePlay, AppleAppStore, MacAppStore, WinRT, AmazonApps, SamsungApps}}

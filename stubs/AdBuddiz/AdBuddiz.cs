// Stand-in for the AdBuddiz plug-in: caching and showing ads raise AdBuddizManager's events.
using System;

public class AdBuddizBinding {
	public enum ABLogLevel { Info }

	static bool cached;

	public static void SetLogLevel(ABLogLevel level) { }
	public static void SetAndroidPublisherKey(string publisherKey) { }

	public static void CacheAds() {
		cached = true;
		if (AdBuddizManager.didCacheAd != null)
			AdBuddizManager.didCacheAd();
	}

	public static void ShowAd() {
		if (!cached) {
			if (AdBuddizManager.didFailToShowAd != null)
				AdBuddizManager.didFailToShowAd("NO_MORE_AVAILABLE_CACHED_ADS");
		} else if (AdBuddizManager.didShowAd != null)
			AdBuddizManager.didShowAd();
	}

	public static void LogNative(string message) { Console.WriteLine("AdBuddiz: " + message); }
}

public class AdBuddizManager {
	public static Action<string> didFailToShowAd;
	public static Action didCacheAd, didShowAd, didClick, didHideAd;
}

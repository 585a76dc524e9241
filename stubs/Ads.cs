// Stand-ins for the ad networks' SDKs (Unity Ads, AdMob, AppLovin, Heyzap), which can't be had
// here: no network behind them. A network has an ad ready once the code has set it up and asked it
// for one, unless GAME_NO_ADS=1 says that no network has an ad to show. Each ad shown, and each
// banner shown or removed, prints one line naming the network.
using System;

static class AdStandIn {
	public static bool Ready (bool asked) { return asked && Environment.GetEnvironmentVariable ("GAME_NO_ADS") != "1"; }

	public static void Show (string network, string what, bool ready) {
		if (ready)
			Console.WriteLine (network + ": " + what + " shown");
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string gameId) { initialized = true; }

		public static bool IsReady () { return AdStandIn.Ready (initialized); }

		public static void Show () { AdStandIn.Show ("Unity Ads", "video ad", IsReady ()); }
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		internal static bool started;

		public static void start (string publisherId, int options) { started = true; }
	}

	public static class HZVideoAd {
		static bool fetched;

		public static void fetch () { fetched = HeyzapAds.started; }

		public static bool isAvailable () { return AdStandIn.Ready (fetched); }

		public static void show () { AdStandIn.Show ("Heyzap", "video ad", isAvailable ()); }
	}

	public static class HZInterstitialAd {
		static bool fetched;

		public static void fetch () { fetched = HeyzapAds.started; }

		public static bool isAvailable () { return AdStandIn.Ready (fetched); }

		public static void show () { AdStandIn.Show ("Heyzap", "interstitial", isAvailable ()); }
	}
}

public static class AppLovin {
	static string sdkKey;
	static bool initialized, preloaded;

	public static void SetSdkKey (string key) { sdkKey = key; }

	public static void InitializeSdk () { initialized = sdkKey != null; }

	public static void PreloadInterstitial () { preloaded = initialized; }

	public static bool IsPreloadedInterstitialVideo () { return AdStandIn.Ready (preloaded); }

	public static void ShowInterstitial () { AdStandIn.Show ("AppLovin", "interstitial", IsPreloadedInterstitialVideo ()); }
}

namespace admob {
	public enum AdPosition { TOP_LEFT, TOP_CENTER, BOTTOM_LEFT }

	public class AdSize {
		/// <summary>The smart banner spans the width (-1) at an automatic height (-2).</summary>
		public static readonly AdSize Banner = new AdSize (320, 50), SmartBanner = new AdSize (-1, -2);
		readonly int width, height;

		public AdSize (int width, int height) { this.width = width; this.height = height; }

		public override string ToString () { return width < 0 ? "smart" : width + "x" + height; }
	}

	public class Admob {
		static readonly Admob instance = new Admob ();
		bool initialized, loaded;

		public static Admob Instance () { return instance; }

		public void initAdmob (string bannerId, string interstitialId) { initialized = true; }

		public void loadInterstitial () { loaded = initialized; }

		public bool isInterstitialReady () { return AdStandIn.Ready (loaded); }

		public void showInterstitial () { AdStandIn.Show ("AdMob", "interstitial", isInterstitialReady ()); }

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) {
			AdStandIn.Show ("AdMob", "banner " + instanceName + " " + size + " at " + position, AdStandIn.Ready (initialized));
		}

		public void removeBanner (string instanceName) { Console.WriteLine ("AdMob: banner " + instanceName + " removed"); }

		public void removeNativeBanner (string instanceName) { Console.WriteLine ("AdMob: native banner " + instanceName + " removed"); }
	}
}

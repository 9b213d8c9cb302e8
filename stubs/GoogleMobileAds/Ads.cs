// Stand-in for the Google Mobile Ads plug-in: the Api classes that AdsManager calls, doing their
// work through the plug-in's client interfaces, and one stand-in client in the ad network's place.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	/// <summary>The events of an ad; each Fire... raises its event.</summary>
	public class Ad : IAdListener {
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		internal readonly StandInAdClient client;

		internal Ad() { client = new StandInAdClient(this); }

		public void FireAdLoaded() { Raise(AdLoaded); }
		public void FireAdFailedToLoad(string message) { if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message }); }
		public void FireAdOpened() { Raise(AdOpened); }
		public void FireAdClosing() { Raise(AdClosing); }
		public void FireAdClosed() { Raise(AdClosed); }
		public void FireAdLeftApplication() { Raise(AdLeftApplication); }

		void Raise(EventHandler<EventArgs> handler) {
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { client.CreateBannerView(adUnitId, adSize, position); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Destroy() { client.DestroyBannerView(); }
	}

	public class InterstitialAd : Ad {
		public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
		public void Destroy() { client.DestroyInterstitial(); }
	}
}

namespace GoogleMobileAds.Common {
	/// <summary>The ad network's stand-in: every load is filled at once.</summary>
	class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		readonly IAdListener listener;
		bool loaded;

		public StandInAdClient(IAdListener listener) { this.listener = listener; }

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void CreateInterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) {
			loaded = true;
			listener.FireAdLoaded();
		}

		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial() {
			loaded = false;
			listener.FireAdOpened();
		}

		public void ShowBannerView() { }
		public void HideBannerView() { }
		public void DestroyBannerView() { loaded = false; }
		public void DestroyInterstitial() { loaded = false; }
	}
}

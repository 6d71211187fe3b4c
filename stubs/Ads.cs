// Stand-ins for the ad services, which can't be had here: the rewarded video of Google Mobile Ads,
// EasyMobile's interstitials and the game's calls to its ad network (AdsCotroller). They serve no
// real ad; they keep what was asked so that a run can read it.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest();
			}
		}
	}

	public class Reward : EventArgs {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class RewardBasedVideoAd {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		// Set by a run to have the network answer with no ad.
		public static bool noFill;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) {
			loaded = !noFill;
			if (loaded) {
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			} else {
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
			}
		}

		public bool IsLoaded () {
			return loaded;
		}

		// Plays the loaded ad to its end, which uses it up.
		public void Show () {
			if (!loaded) {
				return;
			}
			loaded = false;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace EasyMobile {

	public static class AdManager {
		public static int interstitialsShown;

		public static void ShowInterstitialAd () {
			interstitialsShown++;
		}
	}
}

public static class AdsCotroller {
	public static int adsShown;
	public static bool bannerShown;

	public static void ShowAdsBnner () {
		bannerShown = true;
	}

	public static void HideAds () {
		bannerShown = false;
	}

	public static void ShowAds () {
		adsShown++;
	}
}

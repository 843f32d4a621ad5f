using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	// Interface defining client callable interstitial ad related functions.
	internal interface IGoogleMobileAdsInterstitialClient {
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		/// <summary>
		/// IsLoaded lets callers check readiness before calling ShowInterstitial.
		/// </summary>
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
	}
}

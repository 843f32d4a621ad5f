/*
 * Declares the banner operations a platform client supplies: create a view with a size and screen
 * position, load a request, then show, hide or destroy it.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	// Interface defining client callable banner related functions.
	internal interface IGoogleMobileAdsBannerClient {
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
		void DestroyBannerView();
	}
}

/*
 * Sets up saved counters, ads and Play Games sign-in in Awake, and quits from the play scene on
 * Escape. The ads live in static fields so that roller can reach the interstitial.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using SimpleJSON;
using GoogleMobileAds.Api;

public class googleplayserviceScript : MonoBehaviour {

	public static bool logined;
	public static BannerView bannerView;
	void Awake () {
		// Writes zero counters when they are missing, so the later Exists checks in roller and
		// gemMaths succeed.
		if(!ES2.Exists("crystalCount.es")){
			ES2.Save<int>(0 ,"crystalCount.es?encrypt=true&password=SAVE_PASSWORD");
		}
		if(!ES2.Exists("timerCount.es")){
			ES2.Save<int>(0 ,"timerCount.es?encrypt=true&password=SAVE_PASSWORD");
		}
		// Reset right before the check, so the block runs on every Awake.
		logined = false;

		if (!logined) {
			RequestBanner();
			RequestInterstitial();
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
			PlayGamesPlatform.InitializeInstance (config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate ();
			// The sign-in result is ignored.
			Social.localUser.Authenticate ((bool success) => {});
			logined = true;
		}
	}
	void RequestBanner() {
		string adUnitId = "BANNER_AD_UNIT_ID";
		
		// The previous scene's banner is destroyed first, so only one is kept.
		if (bannerView != null)
			bannerView.Destroy();
		// Create a banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Load a banner ad.
		AdRequest request = new AdRequest.Builder().Build();
		// The banner is loaded only in the play scene. In other scenes it is created but hidden.
		if (Application.loadedLevelName == "play") {
			bannerView.LoadAd(request);		
		} else {
			bannerView.Hide();
		}
	

	}

	public static InterstitialAd interstitial;
	private void RequestInterstitial() {
		string adUnitId = "INTERSTITIAL_AD_UNIT_ID";
		// Static, so an ad from a previous scene is destroyed before it is replaced.
		if (interstitial != null)
			interstitial.Destroy();
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	private void GameOver() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Escape quits only in play. roller also reloads play on the same key.
			if(Application.loadedLevelName == "play")
				Application.Quit();
		}
	}
}

/*
 * Drives the store screen. It reuses the shared interstitial from googleplayserviceScript and
 * loads an ad in Awake, then fills the gem and timer texts from ES2 save files in Start. Escape
 * shows the ad only once it reports loaded, and the ad's closing handler destroys it and quits the
 * application.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class storeScript : MonoBehaviour {
	Text gemBalance;
	Text timerText;
	private InterstitialAd interstitial;

	// Use this for initialization
	void Awake () {
		interstitial = googleplayserviceScript.interstitial;
		interstitial.AdClosing += HandleAdClosing;
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	void Start () {
		gemBalance = GameObject.Find ("gembalance").GetComponent<Text> ();
		timerText = GameObject.Find ("timerBal").GetComponent<Text> ();
		if(ES2.Exists("crystalCount.es")){
			gemBalance.text = "you have "+ES2.Load<int>("crystalCount.es?encrypt=true&password=SAVE_PASSWORD")+"";
		}
		else{
			gemBalance.text = "you have "+0;
		}
		if(ES2.Exists("timerCount.es")){
			// The timer display is the saved count plus 3, so a saved 2 shows 5, and with no save
			// file it shows 3.
			timerText.text ="timers left : "+ (ES2.Load<int>("timerCount.es?encrypt=true&password=SAVE_PASSWORD")+3)+"";
		}
		else {
			timerText.text ="timers left : "+ 3;
		}
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && interstitial.IsLoaded ()) {
			interstitial.Show();
		}
		else {
			
		}
	}

	public void HandleAdClosing(object sender, System.EventArgs args) {
		interstitial.Destroy();
		Application.Quit();
	}
}

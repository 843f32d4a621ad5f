/*
 * Shows the score from the finished run and the best score kept in an encrypted ES2 save. It
 * updates that saved best when the run ties or beats it, and reports scores to the leaderboard
 * through Unity's Social API. An interstitial ad is requested in Awake, before Start runs.
 * Pressing Escape shows the ad once it has loaded, and closing the ad quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class bestScoreChecker : MonoBehaviour {

	private Text scoretxt;
	private Text thisscoretxt;
	InterstitialAd interstitial;
	void Awake(){
		RequestInterstitial ();
	}
	void Start(){
		thisscoretxt = GameObject.Find ("thiscore").GetComponent<Text> ();
		scoretxt = GameObject.Find ("bestscore").GetComponent<Text> ();
		thisscoretxt.text = camerascript.scoreplayer + "";
		print (camerascript.scoreplayer + "");
		if(!ES2.Exists("BEST.es")){
			ES2.Save (camerascript.scoreplayer, "BEST.es?encrypt=true&password=PASSWORD");
			scoretxt.text = camerascript.scoreplayer + "";       
			Social.ReportScore(camerascript.scoreplayer,"LEADERBOARD_ID",(bool success)=>{});
		}
		else{
			int getscore = ES2.Load<int> ("BEST.es?encrypt=true&password=PASSWORD");
			// The old best keeps its text only when it is strictly greater than this run. On a tie
			// the run's score is saved again, so best 12 and run 12 take the else branch.
			if(getscore > camerascript.scoreplayer){
				scoretxt.text = getscore + "";
			}
			else{
				ES2.Save (camerascript.scoreplayer, "BEST.es?encrypt=true&password=PASSWORD");
				scoretxt.text = camerascript.scoreplayer + "";
				Social.ReportScore(camerascript.scoreplayer,"LEADERBOARD_ID",(bool success)=>{});
			}
			Social.ReportScore(getscore,"LEADERBOARD_ID",(bool success)=>{});
		}
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape) && interstitial.IsLoaded())
		{
			interstitial.Show ();


		}
	}
	public void HandleAdClosing(object sender, System.EventArgs args){
		interstitial.Destroy ();
		Application.Quit ();
	}
	void OnDestroy(){
		interstitial.Destroy ();
	}
	void RequestInterstitial(){
		string adunit = "INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd (adunit);
		AdRequest request = new AdRequest.Builder ().Build();
		interstitial.LoadAd (request);
		interstitial.AdClosing += HandleAdClosing;
		interstitial.Show ();
	}
}

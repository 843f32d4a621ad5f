/*
 * Handlers for UI buttons: scene loads, Google Play Games achievement and leaderboard screens,
 * store links, and an Android share with a screenshot. The ES2 file "initial.es" written by the
 * play button records that play was pressed once, so levelDecider sends later visits straight to
 * level1 instead of help.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
public class buttonscript : MonoBehaviour {

	public void restartgame(){

		Application.LoadLevel ("level1");
	}
	public void playbuttonfn(){
		ES2.Save (1, "initial.es?encrypt=true&password=PASSWORD");
		Application.LoadLevel ("level1");
	}
	public void levelDecider(){
		// Only the file's presence is checked, not the value saved in it.
		if(ES2.Exists("initial.es")){
			Application.LoadLevel("level1");
		}
		else{
			Application.LoadLevel("help");
		}
	}
	public void showAchievement(){
		PlayGamesPlatform.Instance.ShowAchievementsUI ();
	}
	public void showLeaderboard(){
		PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
	}
	public void submitscore(){
			// The leaderboard opens only once the report callback runs, whatever its success flag.
			Social.ReportScore(camerascript.scoreplayer,"LEADERBOARD_ID",(bool success)=>{showLeaderboard();});
	}
	public void rateGame(){
		Application.OpenURL ("market://details?id=com.privenex.tc");
	}
	public void noads(){
		Application.OpenURL ("market://details?id=com.privenex.fulltc");
	}
	public void challengeFriends(){

		// On mobile, a relative name is saved under persistentDataPath, which is the path given to
		// the intent below as a file URI.
		Application.CaptureScreenshot("Screenshot.png");

		// Builds an ACTION_SEND intent through JNI wrappers that carries the screenshot as a PNG
		// stream plus subject and text extras. It is then started from Unity's current activity,
		// so the system lets the user pick the receiving app.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction",intentClass.GetStatic<string>("ACTION_SEND"));

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://"+Application.persistentDataPath+"/Screenshot.png");

		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"),"Thamarasheri Churam Challenge");
		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_TEXT"),"I Challenge You. \n https://play.google.com/store/apps/details?id=com.privenex.tc");
		intentObject.Call<AndroidJavaObject>("setType","image/png");

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);

	}
	public void backToMain(){
		Application.LoadLevel ("play");
	}
	public void gotoStore(){
		Application.LoadLevel ("store");
	}
}

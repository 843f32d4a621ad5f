/*
 * Trades 50 saved gems for one extra timer and shows the new balances.
 */
using UnityEngine;
using UnityEngine.UI;

public class gemMaths : MonoBehaviour {

	int gems;
	Text gemText;
	Text timerText;
	int totalTimers = 3;
	void Start () {
		gemText = GameObject.Find ("gembalance").GetComponent<Text> ();
		timerText = GameObject.Find ("timerBal").GetComponent<Text> ();
	
	}
	public void gembuymaths()
	{
		if (ES2.Exists("crystalCount.es")) {
			gems = ES2.Load<int> ("crystalCount.es?encrypt=true&password=SAVE_PASSWORD");
		}
		if (ES2.Exists("timerCount.es")) {
			totalTimers =ES2.Load<int>("timerCount.es?encrypt=true&password=SAVE_PASSWORD");
		}
		// With fewer than 50 gems, nothing is saved or shown. For example, 120 gems and 2 saved
		// timers become 70 and 3, displayed as 6, because the three base timers are not stored.
		if (gems >= 50) {
			gems -= 50;
			totalTimers+=1;
			ES2.Save<int>(gems ,"crystalCount.es?encrypt=true&password=SAVE_PASSWORD");
			ES2.Save<int>(totalTimers ,"timerCount.es?encrypt=true&password=SAVE_PASSWORD");
			gemText.text = "you have " + gems;
			timerText.text = "timers left : " + (totalTimers+3);
		}


	}
}

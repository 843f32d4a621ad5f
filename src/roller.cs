/*
 * Moves the player and handles turning, slowdown, coin pickup and death, and stores the crystal
 * and timer counts. Update drives the player along local x at the current speed, with the heading
 * toggled between two yaws. Falling below a set height starts a two-second death delay. When it
 * ends, the counts are saved, an interstitial may be shown, and the gameover scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class roller : MonoBehaviour {
	bool rotater;
	float rotatecountdown;
	/// <summary>
	/// Heading flag: false faces yaw 0 and true faces yaw -90. Movement follows local x.
	/// </summary>
	bool sider;
	/// <summary>
	/// Starting height. The roller is never allowed above it.
	/// </summary>
	float ypos;
	public AudioClip coincollide;
	public AudioClip bubble;
	public AudioClip gameover;
	bool die;
	float diecountdown = 2f;

	float speed;
	public static bool slowmode;
	int crystalcount;
	Text countUI;
	Text totalTimersText;

	InterstitialAd interstitial;
	/// <summary>
	/// Static, so it counts deaths across scene reloads.
	/// </summary>
	public static int adcount;
	void Start () {
		slowdown = false;
		interstitial = googleplayserviceScript.interstitial;
		countUI = GameObject.Find ("counttimer").GetComponent<Text> ();
		totalTimersText = GameObject.Find ("timerno").GetComponent<Text> ();
		speed = 7f;
		die = false;
		camerascript.scoreplayer = 0;
		rotater = false;
		rotatecountdown = 0.3f;
		sider = false;
		ypos = this.gameObject.transform.position.y;
		if (ES2.Exists ("crystalCount.es")) {
			crystalcount = ES2.Load<int> ("crystalCount.es?encrypt=true&password=SAVE_PASSWORD");
		}
		if (ES2.Exists ("timerCount.es")) {
			timers = ES2.Load<int> ("timerCount.es?encrypt=true&password=SAVE_PASSWORD");
			// The saved count excludes the three base timers, so 2 saved timers show as 5.
			totalTimers = timers+3;
			}else
				totalTimers=3;
		countUI.text = crystalcount + string.Empty;
		}
	public static float fastcountdown = 10f;
	float slowcountdown = 10f;
	public static bool slowdown;
	public static int totalTimers;
	public static int timers;
	void Update () {
		// During a slowdown, speed drops by 4 per second toward 3 for 10 seconds. Then the color
		// is restored and speed climbs by 1 per second back to 7, which takes about 4 seconds,
		// after which both timers reset.
		if (slowdown) {
						if (slowcountdown > 0) {
								if (speed > 3) {
										speed -= 4f * Time.smoothDeltaTime;
								} 
								slowcountdown -= Time.deltaTime;
						} else {
				camerascript.color=camerascript.thisColor;
								if (fastcountdown > 0) {
										if (speed < 7f) {
												speed += 1f * Time.smoothDeltaTime;
										} else {
												fastcountdown = 10;
												slowdown = false;
												slowcountdown = 10;
										}
										fastcountdown -= Time.deltaTime;
								}
						}
				}
		if (!sider) {
			Vector3 eulerAngles = transform.rotation.eulerAngles;
			eulerAngles.y = 0;
			transform.rotation = Quaternion.Euler(eulerAngles);
			transform.Translate (new Vector3 (speed * Time.smoothDeltaTime, 0, 0));
				}
		else
				{

			Vector3 eulerAngles = transform.rotation.eulerAngles;
			eulerAngles.y = -90;
			transform.rotation = Quaternion.Euler(eulerAngles);
			transform.Translate (new Vector3 (speed * Time.smoothDeltaTime, 0, 0));
				}
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			if(!sider)
				sider=true;
			else
				sider = false;
		}
		if (die) {
			if(diecountdown > 0)
				diecountdown -= Time.deltaTime;
			else
			{
				// Shows the interstitial on every fifth completed death, such as the 5th and the
				// 10th, if it has loaded.
				adcount++;
				if(adcount % 5 == 0 && adcount > 0 && interstitial.IsLoaded())
				{

					interstitial.Show();
				}
				ES2.Save<int>(crystalcount ,"crystalCount.es?encrypt=true&password=SAVE_PASSWORD");
				ES2.Save<int>(timers ,"timerCount.es?encrypt=true&password=SAVE_PASSWORD");
				Application.LoadLevel("gameover");
			}
		}
		if (this.gameObject.transform.position.y > ypos)
						this.gameObject.transform.position = new Vector3 (this.gameObject.transform.position.x, ypos, this.gameObject.transform.position.z);
		// Falling below 1.08 means death, and the die flag makes this block run only once.
		// Collisions are turned off, and camerascript.dead stops the score.
		if(this.gameObject.transform.position.y < 1.08f && !die)
		{
			speed = 0;
			this.gameObject.GetComponent<Rigidbody>().mass=300;
			this.gameObject.GetComponent<Rigidbody>().detectCollisions = false;
			camerascript.dead = true;
			if(settings.soundenabled)
				GetComponent<AudioSource>().PlayOneShot(gameover);
			die = true;
		}
		totalTimersText.text = totalTimers + string.Empty;
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel("play");
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag == "coinchild") {
			crystalcount++;
			if(settings.soundenabled)
				GetComponent<AudioSource>().PlayOneShot(coincollide);
			// Deactivating the coin stops it from triggering again, so each coin counts once.
			other.gameObject.SetActive(false);
			countUI.text = crystalcount + string.Empty;
						}

	}

	/// <summary>
	/// Called by name through SendMessage from rollerButton. It toggles the heading the same way as
	/// the Up arrow and also plays a sound.
	/// </summary>
	public void turnMe()
	{
		if(!sider)
			sider = true;
		else
			sider = false;
		if(settings.soundenabled)
			GetComponent<AudioSource>().PlayOneShot(bubble);
	}
}

/*
 * Reveals a tutorial step by step: Start finds and hides five UI objects, then Invoke chains set1,
 * set2, set3 and tapactive. The image and text appear at 1.3 s, slowtext at 4.6 s, gemtext at 7.9
 * s and the play button at 11.9 s.
 */
using UnityEngine;

public class tutButton : MonoBehaviour {

	GameObject tap ;
	GameObject Image;
	GameObject Text;
	GameObject Text1;
	GameObject Text2;
	float countdown = 10f;
	// Use this for initialization
	void Start () {
		tap = GameObject.Find ("ButtonTAPPLAY");
		Image = GameObject.Find ("Image");
		Text = GameObject.Find ("Text");
		Text1 = GameObject.Find ("slowtext");
		Text2 = GameObject.Find ("gemtext");
		tap.SetActive (false);
		Image.SetActive (false);
		Text.SetActive (false);
		Text1.SetActive (false);
		Text2.SetActive (false);
		Invoke ("set1", 1.3f);
	}

	void set1()
	{
		Image.SetActive (true);
		Text.SetActive (true);
		Invoke ("set2", 3.3f);
	}


	void set2()
	{
		Text1.SetActive (true);
		Invoke ("set3", 3.3f);
	}

	void set3()
	{
		Text2.SetActive (true);
		Invoke ("tapactive", 4f);
	}

	void tapactive()
	{
		print ("active");
		tap.SetActive (true);
	}

}

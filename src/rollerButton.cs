/*
 * Forwards a UI button press to roller's turnMe method by name.
 */
using UnityEngine;

public class rollerButton : MonoBehaviour {

	GameObject roller;

	void Start () {
		roller = GameObject.Find ("road-roller");

	}

	public void turnRoller()
	{
		roller.SendMessage ("turnMe");
	}
}

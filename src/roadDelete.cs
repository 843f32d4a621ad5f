/*
 * Keeps each road piece tinted with camerascript's current color.
 */
using UnityEngine;

public class roadDelete : MonoBehaviour {

	Transform player;
	void Start () {
		player = GameObject.Find ("road-roller").transform;
	
	}
	void OnEnable()
	{
		player = GameObject.Find ("road-roller").transform;
	}
	void FixedUpdate () {
		// Runs every physics step, so color changes appear at once.
		this.gameObject.GetComponent<Renderer> ().material.color = camerascript.color;
	}
}

using UnityEngine;

public class timerotate : MonoBehaviour {
	Transform player;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("road-roller").transform;
	}
	
	// FixedUpdate is called once per physics step, so the spin does not depend on the frame rate
	void FixedUpdate () {
		gameObject.transform.Rotate (0.0f, 4, 0.0f * Time.deltaTime);
		// Only clones tagged coinchild are removed, once the roller is 9 units past.
		if (player.position.x > gameObject.transform.position.x + 9 && this.gameObject.tag == "coinchild") {
			Destroy (gameObject);
		} 
	}
}

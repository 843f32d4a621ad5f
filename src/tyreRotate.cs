using UnityEngine;

public class tyreRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

			// Turns 30 degrees around Y each frame, so speed follows frame rate.
			gameObject.transform.Rotate (0, 30,0 * Time.deltaTime);

	}
}

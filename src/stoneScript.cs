/*
 * Cleans up objects tagged rockchild: each frame they are destroyed once left behind or fallen
 * below y = -3, and on hitting the road-roller they leave a particlechild copy of alarmparticles
 * at their position.
 */
using UnityEngine;

public class stoneScript : MonoBehaviour {

	Transform player;
	GameObject paricles;
	GameObject partchild;

	// Use this for initialization
	void Start () {
		paricles = GameObject.Find("alarmparticles");
	}
	
	// Update is called once per frame
	void Update () {
		player = GameObject.Find ("road-roller").transform;
		// Left behind means the player's x is more than 9 past this object's x; for example, a
		// rock at x = 10 is removed once the player passes x = 19.
		if (player.position.x > gameObject.transform.position.x + 9 || gameObject.transform.position.y < -3) {
		if(this.gameObject.tag == "rockchild") {
			Destroy (gameObject);
		}
		}
	}

	void OnCollisionEnter(Collision other) {
	if (other.collider.name == "road-roller") {
		if(this.gameObject.tag == "rockchild") {
			partchild = (GameObject)Instantiate (paricles,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z), paricles.transform.rotation );
			partchild.tag = "particlechild";
			Destroy (gameObject);
		}
	}
	}

}

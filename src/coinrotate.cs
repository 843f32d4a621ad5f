/*
 * Spins a coin, removes coin clones the player has passed, and spawns a pickup effect when the
 * player touches it.
 */
using UnityEngine;

public class coinrotate : MonoBehaviour {

	Transform player;
	GameObject paricles;
	GameObject partchild;
	void Start()
	{
		player = GameObject.Find ("road-roller").transform;
		paricles = GameObject.Find ("paricles");
	}
	void FixedUpdate()
	{
		// Turns 4 degrees about y every physics step. The z argument is always zero.
		this.gameObject.transform.Rotate(0,4,0 * Time.deltaTime);
		// Only tagged clones are removed, so the untagged template that camerascript finds
		// survives.
		if(player.position.x > this.gameObject.transform.position.x + 9f && this.gameObject.tag == "coinchild")
			Destroy (this.gameObject);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().name == "road-roller")
		{
			// Tagged so that particleScript destroys it after 1.5 seconds.
			partchild = (GameObject) Instantiate(paricles,new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z),paricles.transform.rotation);
			partchild.tag = "particlechild";
		}
	}
}

using UnityEngine;

public class particleScript : MonoBehaviour {

	float particlecountdown = 1.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes tagged particle copies after 1.5 seconds and keeps the template.
		if (particlecountdown > 0)
				particlecountdown -= Time.deltaTime;
		else if (this.gameObject.tag == "particlechild")
						Destroy (this.gameObject);


	}
}

using UnityEngine;

public class positionobj : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Moves this object to pos and logs the new position.
	/// </summary>
	public void changepos(Vector3 pos)
	{
		print ("CHANGED POS TO "+pos);
		this.gameObject.transform.position = pos;
	}
}

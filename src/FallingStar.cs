using UnityEngine;

public class FallingStar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The star falls at 5 units per second and is destroyed after 3 seconds, about 15 units of
		// travel.
		rigidbody.velocity = new Vector3(0, -5, 0);
		Destroy(this.gameObject, 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

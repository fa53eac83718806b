using UnityEngine;

public class rotate : MonoBehaviour {
	private Transform _t;
	void Awake() {
		_t = this.gameObject.transform;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turning one degree about each of two axes every frame gives a tumbling spin whose speed
		// depends on frame rate.
		_t.Rotate(Vector3.up);
		_t.Rotate(Vector3.left);
	}
}

using UnityEngine;

/// <summary>
/// This component has empty Start and Update methods and does nothing while it runs.
/// </summary>
public class NoOpBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

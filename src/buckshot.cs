/*
 * A shot that is destroyed on any of the four limits or any brick it touches. On a brick of any
 * tier it also sets that brick's begin flag, which makes the brick shrink and remove itself, and
 * spawns the particle effect at the brick's position.
 */
using UnityEngine;

public class buckshot : MonoBehaviour {

	public GameObject mainCamera;
	public ParticleSystem sistem;
	// Use this for initialization
	void Start () {
		mainCamera=GameObject.Find("Camera");
	}
	
	void OnCollisionEnter(Collision col) {
		if(col.gameObject.tag=="LimitaJos") {
			Destroy(gameObject);
		}
		if(col.gameObject.tag=="caramidaUnu") {
		
			// Every tier is cleared outright here, not dropped one tier; any object carrying these
			// tags needs a brick component.
			col.gameObject.GetComponent<brick>().begin=true;
			Instantiate(sistem,col.transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
		
		if(col.gameObject.tag=="caramidaDoi") {

			col.gameObject.GetComponent<brick>().begin=true;
			Instantiate(sistem,col.transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
		
		if(col.gameObject.tag=="caramidaTrei") {

			col.gameObject.GetComponent<brick>().begin=true;
			Instantiate(sistem,col.transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
		if(col.gameObject.tag=="caramidaPatru") {

			col.gameObject.GetComponent<brick>().begin=true;
			Instantiate(sistem,col.transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
		if(col.gameObject.tag=="LimitaSus") {
			Destroy(gameObject);		
		}
		if(col.gameObject.tag=="LimitaDreapta") {
			Destroy(gameObject);		
		}
		if(col.gameObject.tag=="LimitaStanga") {
			
			Destroy(gameObject);		
		}
	}
}

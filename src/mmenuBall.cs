/*
 * Keeps a menu ball moving at a speed between 30 and 40, bends its path off the right limit and
 * destroys caramidaUnu bricks it hits.
 */
using UnityEngine;

public class mmenuBall : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		
		rigidbody.velocity=new Vector3(0,10,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		float force=Vector3.Magnitude(rigidbody.velocity);
		if(force>40)
		{
			// Rescaling keeps direction: speed 50 is divided by 1.25, giving 40; speed 20 by about
			// 0.667, giving 30. A stopped ball stays stopped.
			rigidbody.velocity/=force/40;
		}		
		if(force<30 && force>0)
		{
			rigidbody.velocity/=force/30;
		}		
	}
	void OnCollisionEnter(Collision col) 
	{
		
		if(col.gameObject.tag=="LimitaDreapta") 
		{

			float xDreapta=col.gameObject.GetComponent<MeshRenderer>().bounds.center.x;
			
			float xMinge=gameObject.GetComponent<MeshRenderer>().bounds.center.x;
			
			float normalX=(xMinge-xDreapta)*9;
			
			rigidbody.velocity=new Vector3(normalX,rigidbody.velocity.y,0);
		}
		
		if(col.gameObject.tag=="caramidaUnu") 
		{
			Destroy(col.gameObject);
		}
	}
}

/*
 * Flies straight up at 20 units per second and knocks one tier off each brick it hits, in the
 * order caramidaPatru, caramidaTrei, caramidaDoi, caramidaUnu, swapping the brick's texture and
 * tag and spawning that tier's effect at z = -3. A caramidaUnu brick is removed from the camera's
 * bricks list and destroyed. The bullet dies on any brick and on the top and right limits.
 */
using UnityEngine;

public class bullet : MonoBehaviour 
{

	public GameObject mainCamera;
	
	public ParticleSystem holeBlack;
	
	public ParticleSystem pscaramida4;
	public ParticleSystem pscaramida3;
	public ParticleSystem pscaramida2;
	
	public Texture textCaramida1;
	public Texture textCaramida2;
	public Texture textCaramida3;
	public Texture textCaramida4;

	// Use this for initialization
	void Start () 
	{
		rigidbody.velocity=new Vector3(0,20,0);
        this.mainCamera=GameObject.Find("Camera");

	}

	void OnCollisionEnter(Collision col) 
	{
		// Tests run from the lowest tier up, so a tag rewritten further down is not matched again
		// in the same call, and a hit drops a brick exactly one tier. Destroy takes effect at
		// frame end, so the later tests still run.
		if(col.gameObject.tag=="caramidaUnu") 
		{	
			this.gameObject.rigidbody.velocity= Vector3.zero;
            this.mainCamera.GetComponent<bileCamera>().bricks.Remove(col.gameObject);
			Vector3 pos3d= new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-3);
			
			if(true){
				Instantiate(holeBlack,pos3d,Quaternion.identity);
			}
			
			Destroy(this.gameObject);
			
			Destroy(col.gameObject);
		}
		
		
		if(col.gameObject.tag=="caramidaDoi") 
		{	
			
			this.gameObject.rigidbody.velocity= Vector3.zero;
			
			col.gameObject.renderer.material.mainTexture=textCaramida1;
			
			col.gameObject.tag="caramidaUnu";
			
			Vector3 pos3d= new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-3);
			
			if(true){
				Instantiate(pscaramida2,pos3d,Quaternion.identity);
			}
			
			
			Destroy(this.gameObject);
		}
		
		
		if(col.gameObject.tag=="caramidaTrei") 
		{	
			
			this.gameObject.rigidbody.velocity=Vector3.zero;
			
			col.gameObject.renderer.material.mainTexture=textCaramida2;
			
			col.gameObject.tag="caramidaDoi";
			
			Vector3 pos3d= new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-3);
			
			if(true){
				Instantiate(pscaramida3,pos3d,Quaternion.identity);
			}
			
			Destroy(this.gameObject);
		}
		
		
		
		if(col.gameObject.tag=="caramidaPatru") 
		{	
			
			this.gameObject.rigidbody.velocity=Vector3.zero;
			
			col.gameObject.renderer.material.mainTexture=textCaramida3;
			
			col.gameObject.tag="caramidaTrei";
			
            // A brick joins the camera's bricks list when it drops from caramidaPatru and leaves
            // it when it is destroyed as caramidaUnu.
            this.mainCamera.GetComponent<bileCamera>().bricks.Add(col.gameObject);
			
			Vector3 pos3d= new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-3);
			
			if(true){
				Instantiate(pscaramida4,pos3d,Quaternion.identity);
			}
			
			
			Destroy(this.gameObject);
		}
		
		
		if(col.gameObject.tag=="LimitaSus") 
		{	
			Destroy(this.gameObject);		
		}
		if(col.gameObject.tag=="LimitaDreapta") 
		{	
			Destroy(this.gameObject);		
		}
	}
}

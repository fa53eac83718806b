/*
 * Once begin is set, the brick shrinks toward zero scale each frame, leaves the camera's bricks
 * list and is destroyed 1.5 seconds later.
 */
using UnityEngine;

public class brick : MonoBehaviour
{

    public bool begin;

    Transform _t;
    public GameObject camera;

    void Awake()
    {
		camera=GameObject.Find("Camera");
        _t = gameObject.transform;
    }
	// Update is called once per frame
	void Update () {
		if(begin)
		{	
			_t.localScale=new Vector3(Mathf.Lerp(_t.localScale.x, 0f , Time.deltaTime*2),Mathf.Lerp(_t.localScale.y, 0f , Time.deltaTime*2),0);
			if(true)
			{
				camera.GetComponent<bileCamera>().bricks.Remove(gameObject);
				
				Destroy(gameObject,1.5f);
			}

		}
	
	}
}

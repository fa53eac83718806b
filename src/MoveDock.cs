using UnityEngine;

/// <summary>
/// The paddle's control. The paddle follows touch 0 along x, kept between the side walls, while the
/// level's moveOk allows it. Ball reads playDockSimple and playDockSticky to pick the paddle sound;
/// booltextureSticky, gun and oldTexture are requests for the sticky, gun or starting texture.
/// </summary>
public class MoveDock : MonoBehaviour {

	public bool playDockSimple = true;
	public bool playDockSticky;
	public bool gun;
	public bool booltextureSticky;
	public bool oldTexture;

	public Texture textureSticky;
	public Texture textureGun;

	Texture startTexture;
	bileCamera cam;
	GameObject stanga;
	GameObject dreapta;
	Transform _t;

	void Start () {
		_t = transform;
		cam = GameObject.Find("Camera").GetComponent<bileCamera>();
		stanga = GameObject.Find("stanga");
		dreapta = GameObject.Find("dreapta");
		startTexture = renderer.material.mainTexture;
	}

	void Update () {

		// The drunk power-up and the game-over screen clear moveOk on every frame they last, so the
		// flag is read before control is given back.
		bool moveOk = cam.moveOk && !cam.drunk;
		if(!cam.drunk){
			cam.moveOk = true;
		}

		if(moveOk && Input.touchCount > 0){
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary){
				float x = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0)).x;
				float halfWidth = renderer.bounds.extents.x;
				float minX = stanga.renderer.bounds.max.x + halfWidth;
				float maxX = dreapta.renderer.bounds.min.x - halfWidth;
				if(x < minX){
					x = minX;
				}
				if(x > maxX){
					x = maxX;
				}
				_t.position = new Vector3(x, _t.position.y, _t.position.z);
			}
		}

		playDockSticky = cam.glue;
		playDockSimple = !cam.glue;

		if(booltextureSticky){
			renderer.material.mainTexture = textureSticky;
			booltextureSticky = false;
		}
		if(gun){
			renderer.material.mainTexture = textureGun;
			gun = false;
		}
		if(oldTexture){
			renderer.material.mainTexture = startTexture;
			oldTexture = false;
		}
	}
}

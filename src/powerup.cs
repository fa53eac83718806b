/*
 * A falling power-up capsule: Start picks its material from its tag and drops it at a random
 * downward speed, and Update destroys it once the camera's bileCamera component reports newlevel.
 * Touching an object tagged "LimitaJos" removes it from bileCamera.listaPowers and destroys it.
 * Touching one tagged "doc" counts the catch and applies the effect named by its tag, changing
 * state shared through bileCamera (ball list, flags, score), the dock's scale, position and
 * MoveDock flags, and the "lives" and "lvlCurent" PlayerPrefs. Awake must run first, since every
 * later step uses the objects it finds by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
 
public enum eNavScreen
{
	Main=0,
	OpenFeint=1,
	OpenFeintX=2,
	Social=3,
	Analytics=4,
	Utility=5,
}
public class powerup : MonoBehaviour {
	GameObject firstBall;
	/// <summary>
	/// Prefab the "balls" power-up clones once for each ball in play.
	/// </summary>
	public GameObject deIsntBall  ;
	GameObject cameraObject;
	public GameObject ball;
	/// <summary>
	/// Whatever the inspector assigns is replaced in Awake by the scene object named "dock".
	/// </summary>
	public GameObject dock;
	/// <summary>
	/// Pellet prefab that carpetBomb fires twelve times from each ball.
	/// </summary>
	public GameObject bulet;
	public GameObject info;
	/// <summary>
	/// Holds the icon most recently spawned by a catch; each effect stores its own number in the
	/// icon's PowerIconCube.indexTextura.
	/// </summary>
	public GameObject gameCub;
	/// <summary>
	/// Prefab the "die" power-up spawns as the only ball after clearing the others.
	/// </summary>
	public GameObject ballInst;
	
	Color colorSolid;
	Color colorSpeed;
	
	
public GameObject powerIconPrefab;
	/// <summary>
	/// Overwritten by every pellet carpetBomb spawns, so afterwards it holds the last one.
	/// </summary>
	public GameObject buckshot;
	
	public Material textSpeed;
	public Material textBottle;
	public Material textGun;
	public Material textBalls;
	public Material textGlue;
	public Material textWidth;
	public Material textSolid;
	public Material textCarpet;
	public Material textRetract;
	public Material textDie;
	
	public Material textMega;
	public Material textExtra;
	public Material textMicsoreaza;
	public  ParticleSystem  sistemParticule;
 
	/// <summary>
	/// Cached in Awake and used by the "width" effect.
	/// </summary>
	private Transform _dockTransform;
	public Texture ballSolid;
	public Texture ballSpeed;
	
	private GameObject textLives;
	void Awake()
	{
		textLives = GameObject.Find ("Lives");
		// Channels are given on a 0 to 255 scale and divided by 255f; the float literal matters,
		// because 248/255 in integers would be 0.
		colorSolid.r = 248/255f;
		colorSolid.g = 145/255f;
		colorSolid.b = 145/255f;
		colorSolid.a = 255/255f;
		
		colorSpeed.r = 251/255f;
		colorSpeed.g = 222/255f;
		colorSpeed.b = 144/255f;
		colorSpeed.a = 255/255f;
		
		// Looked up once, when this power-up wakes; the "speed" effect reads its speed limits from
		// this ball.
		firstBall = GameObject.Find("Ball");
		cameraObject = GameObject.Find("Camera");
		dock = GameObject.Find ("dock");
		// If no object named "dock" exists, this line throws and the power-up never sets up.
		_dockTransform = dock.transform;
	}
	// Use this for initialization
	void Start () {
		
		// Tags with no branch here keep the prefab's own material; "warp", "remote" and "die" all
		// show textDie.
		if (this.gameObject.tag == "speed") {
			this.gameObject.renderer.material = textSpeed; 
		}
		else if (this.gameObject.tag == "gun") {
			this.gameObject.renderer.material = textGun; 
		}
		else if (this.gameObject.tag == "balls") {
			this.gameObject.renderer.material = textBalls; 
		}
		else if (this.gameObject.tag == "bottle") {
			this.gameObject.renderer.material = textBottle; 
		}
		else if (this.gameObject.tag == "width") {
			this.gameObject.renderer.material = textWidth; 
		}
		else if (this.gameObject.tag == "solid") {
			this.gameObject.renderer.material = textSolid; 
		}
		else if (this.gameObject.tag == "glue") {
			this.gameObject.renderer.material = textGlue; 
		}
		else if (this.gameObject.tag == "carpet") {
			this.gameObject.renderer.material = textCarpet; 
		}
		else if (this.gameObject.tag == "strange") {
			this.gameObject.renderer.material = textRetract; 
		}
		else if (this.gameObject.tag == "die") {
			this.gameObject.renderer.material = textDie; 
		}
		else if (this.gameObject.tag == "warp") {
			this.gameObject.renderer.material = textDie; 
		}
		else if (this.gameObject.tag == "remote") {
			this.gameObject.renderer.material = textDie; 
		}
		else if (this.gameObject.tag == "mega") {
			this.gameObject.renderer.material = textMega; 
		}
		else if (this.gameObject.tag == "extra") {
			this.gameObject.renderer.material = textExtra; 
		}
		else if (this.gameObject.tag == "micsoreaza") {
			this.gameObject.renderer.material = textMicsoreaza; 
		}
		// The int overload of Random.Range is used, so the fall speed is a whole number in the
		// range bounded by -5 and -10.
		rigidbody.velocity = new Vector3(0, UnityEngine.Random.Range(-5,-10), 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up every frame; once a new level starts, every falling power-up removes itself.
		if (cameraObject.GetComponent<bileCamera>().newlevel == true) {
			rigidbody.velocity = new Vector3(0, 0, 0);
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// For each of the first three balls in listaBile, fires six pellets upward at y 15 and six
	/// downward at y -15, with x speeds stepping by 5 from -10: -10, -5, 0, 5, 10, 15.
	/// </summary>
	void carpetBomb() {
		int ballsFiredFrom = 0;
		foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaBile) {
			Vector3 vpos = x.transform.position;
			Quaternion vrot = x.transform.rotation;
			float xSpeed = -10; 
			float ySpeed = 15;
			for (int i = 0; i < 6; i++) {
					buckshot = Instantiate(bulet, vpos, vrot) as GameObject;
					buckshot.rigidbody.velocity = new Vector3(xSpeed,ySpeed , 0);
					xSpeed += 5;
				
				
			}
			xSpeed = -10; 
			ySpeed = -15;
			for (int i = 0; i < 6; i++) {
					buckshot = Instantiate(bulet, vpos, vrot) as GameObject;
					buckshot.rigidbody.velocity = new Vector3(xSpeed,ySpeed , 0);
					xSpeed += 5;
				
			}
			ballsFiredFrom++;
			// Caps a single carpet bomb at three balls, so 36 pellets at most.
			if (ballsFiredFrom >= 3) { break;}
		}
	}
	
	/// <summary>
	/// The two tag checks are separate; every effect branch ends by destroying this power-up, and
	/// only one tag can match.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "LimitaJos") {
			cameraObject.GetComponent<bileCamera>().listaPowers.Remove(this.gameObject);
			Destroy(this.gameObject);
		}
		if (col.gameObject.tag == "doc") {
			// Counted on every catch, before the tag decides the effect.
			cameraObject.GetComponent<bileCamera>().powerCounter += 1;
			if (this.gameObject.tag == "speed") {
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				// Icon numbers by effect: speed 1, gun 2, width 3, solid 4, glue 5, bottle 6,
				// balls 7, carpet 8, strange 9.
				gameCub.GetComponent<PowerIconCube>().indexTextura = 1;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				cameraObject.GetComponent<bileCamera>().speedCounter +=1;
				foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaBile) {
					x.GetComponent<Ball>().renderer.material.mainTexture = ballSpeed;
				}
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().speed);
				cameraObject.GetComponent<bileCamera>().score += 3;
				// New limits come from firstBall, not from each ball: if it has min 10 and max 20,
				// every ball in listaBile gets 20 and 30, and a second pickup reads firstBall
				// again.
				float mins = firstBall.GetComponent<Ball>().minSpeed;
				mins = mins + 10;
				float maxs = firstBall.GetComponent<Ball>().maxSpeed;
				maxs += 10;
				foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaBile) {
					x.GetComponent<Ball>().minSpeed  = mins;
					x.GetComponent<Ball>().maxSpeed  = maxs;
				}
				
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "micsoreaza") {
				// Each shrink takes 3 off the paddle's y scale, only while that leaves it above zero.
				if (dock.transform.localScale.y > 3) {
					dock.transform.localScale -= new Vector3(0, 3, 0);
				}
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "strange") {
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 9;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				// Resets the dock to scale (1, 3, 0) and clears the camera's fire and glue flags.
				dock.transform.localScale = new Vector3(1, 3, 0);
				cameraObject.GetComponent<bileCamera>().fire = false;
				cameraObject.GetComponent<bileCamera>().glue = false;
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "gun") {
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 2;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				// Gun mode is set in two places: MoveDock.gun on the dock and fire on bileCamera.
				dock.GetComponent<MoveDock>().gun = true;
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().gunPowerUp);
				cameraObject.GetComponent<bileCamera>().fire = true;
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "extra") {
				// Adds one stored life and refreshes the label, so 3 lives shows "LIVES: 4".
				int x = PlayerPrefs.GetInt("lives");
				PlayerPrefs.SetInt("lives", x+1);
				textLives.GetComponent<LivesCounter>().guiText.text = "LIVES: " + PlayerPrefs.GetInt("lives");
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "warp") {
				cameraObject.GetComponent<bileCamera>().loading = true;
				// With lvlCurent at 2, it saves 3 and loads the scene at build index 3.
				int lvlNr = PlayerPrefs.GetInt("lvlCurent") + 1;
				PlayerPrefs.SetInt("lvlCurent", PlayerPrefs.GetInt("lvlCurent") + 1);
				Application.LoadLevel(lvlNr);
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "width") {
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 3;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().powerWidth);
				// Reads the world (lossy) scale, which equals the local scale only when the dock's
				// parents are unscaled; a y of 3 becomes 6.
				float x = dock.transform.lossyScale.y;
				_dockTransform.localScale = new Vector3(_dockTransform.lossyScale.x, x  + 3, 0);
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "solid") {
				
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 4;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().powerSolid);
				// Sets the solid flag on bileCamera and switches every ball in listaBile to the
				// ballSolid texture.
				cameraObject.GetComponent<bileCamera>().solid = true;
				foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaBile) {
					x.GetComponent<Ball>().renderer.material.mainTexture = ballSolid;
				}
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "glue") {
				
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 5;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				// Glue is flagged both on the dock's MoveDock and on bileCamera.
				dock.GetComponent<MoveDock>().booltextureSticky = true;
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().powerGlue);
				cameraObject.GetComponent<bileCamera>().glue = true;
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "bottle") {
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 6;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().powerDrunk);
				// Sets bileCamera's drunk flag and adds 10 to the score.
				cameraObject.GetComponent<bileCamera>().drunk = true;
	            cameraObject.GetComponent<bileCamera>().score += 10;
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "balls") {
				
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 7;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().balls);
				// Clones go to listaBileTemp first, because adding to listaBile while a foreach is
				// walking it would throw; two balls in play become four.
				foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaBile) {
					Vector3 vpos = x.transform.position;
					Quaternion vrot = x.transform.rotation;
					
					GameObject go = Instantiate(deIsntBall, vpos, vrot) as GameObject;
					// Clones are renamed "Ball" too, so this lookup may return any ball with that
					// name, not only the first.
					GameObject originalBall = GameObject.Find("Ball");
					go.GetComponent<Ball>().maxSpeed = originalBall.GetComponent<Ball>().maxSpeed;
					go.GetComponent<Ball>().minSpeed = originalBall.GetComponent<Ball>().minSpeed;
					go.GetComponent<Ball>().instan = true;
					go.GetComponent<Ball>().primadata = false;
					go.name = "Ball";
					// Each clone starts at (1, 10, 0) and is marked instan true and primadata
					// false.
					go.rigidbody.velocity = new Vector3(1, 10, 0);
					cameraObject.GetComponent<bileCamera>().listaBileTemp.Add(go);
				}
				foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaBileTemp) {
					cameraObject.GetComponent<bileCamera>().listaBile.Add(x);
				}
				// Emptied so the next "balls" pickup starts from an empty staging list.
				cameraObject.GetComponent<bileCamera>().listaBileTemp.Clear();
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "carpet") {
				gameCub = Instantiate(this.powerIconPrefab) as GameObject;
			
				gameCub.GetComponent<PowerIconCube>().indexTextura = 8;
				gameCub.GetComponent<MeshRenderer>().renderer.enabled = true;
				cameraObject.audio.PlayOneShot(cameraObject.GetComponent<bileCamera>().buckshot);
				this.carpetBomb();
				Destroy(this.gameObject);
			}
			if (this.gameObject.tag == "die") {
				// Destroys every listed power-up and ball, then clears both lists.
				foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaPowers) {
					Destroy(x);
				}
				cameraObject.GetComponent<bileCamera>().listaPowers.Clear();
				foreach (GameObject x in cameraObject.GetComponent<bileCamera>().listaBile) {
					Destroy(x);
				}
				cameraObject.GetComponent<bileCamera>().listaBile.Clear();
				// The respawned ball at ballPos becomes the only entry in listaBile.
				GameObject newBall = Instantiate(ballInst, 
					cameraObject.GetComponent<bileCamera>().ballPos, 
					Quaternion.identity
					) as GameObject;
				
				newBall.name = "Ball";
				cameraObject.GetComponent<bileCamera>().listaBile.Add(newBall);
				// Puts the dock back at dockPos and clears fire and glue, like the start of a
				// life.
				dock.transform.position = cameraObject.GetComponent<bileCamera>().dockPos;
				cameraObject.GetComponent<bileCamera>().fire = false;
				cameraObject.GetComponent<bileCamera>().glue = false;
				
				// Takes one stored life and refreshes the label, so 3 lives shows "LIVES: 2".
				int lives = PlayerPrefs.GetInt("lives");
				PlayerPrefs.SetInt("lives", lives-1);
				textLives.GetComponent<LivesCounter>().guiText.text = "LIVES: " + PlayerPrefs.GetInt("lives");
				Destroy(this.gameObject);
			}
		}
	}
}

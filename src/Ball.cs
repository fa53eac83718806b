/*
 * Moves the ball and bounces it off the dock, the walls and the bricks. Awake finds the lives
 * text, dock, camera and info objects by name. Update holds the ball on the dock until a touch
 * ends, clamps its speed and handles a lost ball, and OnCollisionEnter passes each hit to
 * checkHit. checkHit changes a brick's tag at once and records the brick in deSchimbat or
 * deDistrus with a flag; the next Update swaps the texture or destroys it. Shared game state, such
 * as score, power-up flags and the brick and ball lists, sits on the camera's bileCamera
 * component, and FixedUpdate picks the ball's look from that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class Ball : MonoBehaviour {
	/// <summary>
	/// Update rescales the velocity to stay between minSpeed and maxSpeed. FixedUpdate treats a
	/// minSpeed above 21 as the sped-up state, and a lost life resets the pair to 20 and 21.
	/// </summary>
	public float minSpeed = 27f;
	public float maxSpeed = 37f;
	public GameObject ballInst;
	public GameObject info;
	public float curSpeed;
	public bool fire;
	/// <summary>
	/// While true the ball is held: Update zeroes its velocity every frame and LaunchBall may fire
	/// it. Paddle bounces and launches set it false.
	/// </summary>
	public bool moveOK = true;
	public int counter = 3;
	/// <summary>
	/// True until the first launch; while set, Update keeps the ball centred on the dock with no
	/// offset.
	/// </summary>
	public bool primadata=true;
	public Texture caramida1;
	public Texture caramida2;
	public Texture caramida3;
	public Texture powerSpeed;
	public Texture powerGun;
	public Texture powerSolid;
	public Texture powerWidth;
	public Texture powerBalls;
	public Texture powerBottle;
	public Texture powerGlue;
	public Texture powerCarpetBomb;
	public Texture powerSkull;
	public List<GameObject> bricksList;
	public GameObject dock;
	public GameObject bullet;
	GameObject newPowerUp;
	/// <summary>
	/// These trans flags, with distrus, queue the brick change that checkHit decided. Update
	/// applies at most one per frame, taking the first set flag in its else-if chain.
	/// </summary>
	public bool trans2in3;
	public bool trans1in3;
	int bricksSmashed;
	bool okaydo=true;
	float initPosX;
	float initPosY;
	public GameObject powerUp;
	public bool reset;
	
	
	bool trans2in1;
	bool trans3in2;
	bool trans3in3;
	bool distrus;
	GameObject deDistrus;
	GameObject deSchimbat;
	
	Transform _t;
	public Transform dockTransform;
	public ParticleSystem ballDestroySystem;
	Collider colliderBilaDreapta;
	Collider colliderLimitaDreapta;
	Collider colliderBilaStanga;
	Collider colliderLimitaStanga;
	public AudioClip hitGreen;
	public AudioClip hitYellow;
	public AudioClip hitBlue;
	public AudioClip hitDock;
	public AudioClip hitLimita;
	/// <summary>
	/// Launch direction saved when the glue power catches the ball. A non-zero y makes LaunchBall
	/// push along it instead of straight up.
	/// </summary>
	public Vector3 conserveVelocity;
	public int score;
	public bool instan;
	public bool skull;
	public bool okDestroy;
	float time;
	GameObject cam;
	bool coliderOk;
	public bool signalBallOut;

	Color firstColor;
	Color solidColor;
	ParticleSystem partsyst;
	int width;
	int ratie;
	float width1;
	float height1;
	
	
	
	bool moveokstg;
	bool moveokdrp;

	
	GameObject dockObject;
	
	GameObject textLives;
	Color colorSpeed;
	
	
	public Material ball1;
	public Material ball2;
	public Material ball3;
	Vector3 destinatione;
	
	/// <summary>
	/// Picks the tag of each dropped power-up. Awake adds the values 1 to 8, each with its own
	/// count.
	/// </summary>
	private ShuffleBag<int> shuffleBag;
	int random;
	public bool noSolid;
	Vector3 pozitie;

	/// <summary>
	/// Horizontal offset of the ball from the dock centre at a glue catch, so the held ball keeps
	/// its place on the dock. A lost life sets it back to zero.
	/// </summary>
	float posBeforeStop;


	/// <summary>
	/// The named objects must exist in the scene, because later methods use the fields found here
	/// without null checks.
	/// </summary>
	void Awake()
	{
		signalBallOut = false;
		shuffleBag = new ShuffleBag<int>();
		shuffleBag.Add(1,2);
		shuffleBag.Add(2,4);
		shuffleBag.Add(3,1);
		shuffleBag.Add(4,2);
		shuffleBag.Add(5,4);
		shuffleBag.Add(6,6);
		shuffleBag.Add(7,6);
		shuffleBag.Add(8,1);


		textLives=GameObject.Find("Lives");
		
		
		_t = gameObject.transform;

		dockTransform=GameObject.Find("dock").transform;
		cam=GameObject.Find("Camera");
		info= GameObject.Find("info");

		
		// Colours set component by component; firstColor and colorSpeed tint the particles in
		// FixedUpdate and on a lost life.
		firstColor.r=0.569f;firstColor.g=0.851f;firstColor.b=0.973f;firstColor.a=1f;
		colorSpeed.r=0.984f;colorSpeed.g=0.871f;colorSpeed.b=0.565f;colorSpeed.a=1f;
		solidColor.r=0.973f;solidColor.g=0.569f;solidColor.b=0.569f;solidColor.a=1f;

		dockObject=GameObject.Find("dock");
	}
	
	void Update () {

		// Holding the ball cancels any physics motion while it rests on the dock.
		if(moveOK)
			rigidbody.velocity=Vector3.zero;
		
		// Only 1 mutes and only 0 restores full volume; any other stored value leaves the volume
		// as it was.
		if(PlayerPrefs.GetInt("mute")==1)
			rigidbody.audio.volume=0f;
		
		if(PlayerPrefs.GetInt("mute")==0)
			rigidbody.audio.volume=1f;
		
		// The brick leaves bileCamera's bricks list before it is destroyed, so the empty-list
		// check below sees the current count.
		if(distrus)
		{
			cam.GetComponent<bileCamera>().bricks.Remove(deDistrus);
			Destroy(deDistrus);
			distrus=false;
			
			
		}
		else 
			if(trans2in1)
		{
			if(deSchimbat!=null)
			{	
				deSchimbat.renderer.material.mainTexture=caramida1;
				deSchimbat.tag="caramidaUnu";
				trans2in1=false;	
			}
			
			
		}
		else 
			if(trans3in2)
		{
			if(deSchimbat!=null)
			{	
				deSchimbat.renderer.material.mainTexture=caramida2;
				deSchimbat.tag="caramidaDoi";
				trans3in2=false;	
			}
			
		}
		else 
			if(trans1in3)
		{
			if(deSchimbat!=null)
			{	
				deSchimbat.renderer.material.mainTexture=caramida3;
				deSchimbat.tag="caramidaTrei";
				trans1in3=false;	
			}
			
		}
		else 
			if(trans2in3)
		{
			if(deSchimbat!=null)
			{	
				deSchimbat.renderer.material.mainTexture=caramida3;
				deSchimbat.tag="caramidaTrei";
				trans2in3=false;	
			}
			
		}
		else 
			if(trans3in3)
		{
			
			if(deSchimbat!=null)
			{	
				deSchimbat.renderer.material.mainTexture=caramida3;
				deSchimbat.tag="caramidaTrei";
				trans3in3=false;	
			}
			
			
		}
		
		
	


		// This runs every frame. Each coroutine checks the touch 0.01 s later, and the launch
		// happens only when touch 0 has Ended while the ball rests on the paddle.
		startBall();
		
		
		// The ball fell more than 5 units below the dock and is the last ball in listaBile, so it
		// costs a life and the round resets.
		if(_t.position.y<dockTransform.position.y-5 && cam.GetComponent<bileCamera>().listaBile.Count==1)
		{
			
			instan=false;
			
			
			// Lives are kept in PlayerPrefs, and the label is refreshed from the stored value.
			int newLives=PlayerPrefs.GetInt("lives");
			PlayerPrefs.SetInt("lives",newLives-1);
			posBeforeStop=0f;
			
			textLives.GetComponent<LivesCounter>().guiText.text = "LIVES: "+PlayerPrefs.GetInt("lives");
			
			renderer.material=ball1;
			
			cam.GetComponent<bileCamera>().fire=false;
			cam.GetComponent<bileCamera>().glue=false;
			cam.GetComponent<bileCamera>().drunk=false;
			cam.GetComponent<bileCamera>().solid=false;
			
			if(conserveVelocity.y!=0)
				conserveVelocity=Vector3.zero;
			
			
			// Destroys every falling power-up and empties the list, so none can be caught after
			// the reset.
			if(cam.GetComponent<bileCamera>().listaPowers.Count>0)
			{
				
				
				foreach(GameObject g in cam.GetComponent<bileCamera>().listaPowers)
				{
					Destroy(g);
				}
				cam.GetComponent<bileCamera>().listaPowers.Clear();
			}
			
			particleSystem.startColor=firstColor;
			particleSystem.emissionRate=10;
			// Back to normal speed; with minSpeed at 20, FixedUpdate shows the normal material and
			// colour again.
			minSpeed=20;maxSpeed=21;
			// Ball and dock return to the start positions held by bileCamera, and the dock's scale
			// is set back as well.
			_t.position=new Vector3(cam.GetComponent<bileCamera>().pos.x,cam.GetComponent<bileCamera>().pos.y,0);
			
			
			
			dockTransform.localScale=new Vector3(1f,10f,0);
			dockTransform.position=new Vector3(cam.GetComponent<bileCamera>().posDock.x,cam.GetComponent<bileCamera>().posDock.y,0);
			
			_t.rigidbody.velocity=new Vector3(0,0,0);
			moveOK=true;
			_t.particleSystem.enableEmission=true;
			
		}
		else if(_t.position.y<dockTransform.position.y-5)
		{
			
			
			// Other balls remain, so this one removes itself and is destroyed without costing a
			// life.
			resetBall();
			
		}
		
		
		
		
		// Drunk power adds a random force, up to 400 sideways and 300 vertically, every frame, and
		// the ball cannot be held. time adds up deltaTime only in this state and ends it after 15
		// seconds.
		if(cam.GetComponent<bileCamera>().drunk)
		{
			
			Vector3 random=new Vector3(UnityEngine.Random.Range(-400,400),UnityEngine.Random.Range(-300,300),0);
			
			rigidbody.AddRelativeForce(random);
			
			
			cam.GetComponent<bileCamera>().moveOk=false;
			moveOK=false;
			time=time+Time.deltaTime;
			if(time>=15)
			{
				cam.GetComponent<bileCamera>().drunk=false;
				time=0;
				
			}
		}
		
		// No bricks are left, so the ball stops and bileCamera is told the level is finished. This
		// repeats every frame while the list stays empty.
		if(cam.GetComponent<bileCamera>().bricks.Count<1)
		{
			
			rigidbody.velocity=new Vector3(0,0,0);
			cam.GetComponent<bileCamera>().levelFinished=true;
			
			
			
			Debug.LogError(" nivel terminat ");
			cam.GetComponent<bileCamera>().newlevel=true;
			
			
			fire=false;
			
			// The achievement unlocks only when bileCamera's powerCounter is below 1.
			if(cam.GetComponent<bileCamera>().powerCounter<1)
			{
				
				OpenFeint.UnlockAchievement(1692812);
				
			}
			
		}
		
		// One-shot request to snap the ball over the dock while keeping the glue offset; the flag
		// is cleared right after.
		if(signalBallOut)
		{
			_t.position=new Vector3(dockObject.transform.position.x+posBeforeStop,_t.position.y,_t.position.z);
			signalBallOut=false;
		}
		
		
		// While the ball is held and a touch is down, it follows the dock's x plus posBeforeStop.
		// instan or the drunk state stop this.
		if (moveOK && !instan && !cam.GetComponent<bileCamera>().drunk && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || 
		    moveOK && !instan && !cam.GetComponent<bileCamera>().drunk && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary ||
		    moveOK && !instan && !cam.GetComponent<bileCamera>().drunk && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			if(_t.position.x<-33)
			{
				if(_t.position.x>-4)
				{
					if(_t.position.x-33<4)
					{
						_t.position=new Vector3(-33, _t.position.y, _t.position.z);
					}
					if(_t.position.x-4<4)
					{
						_t.position=new Vector3(-4, _t.position.y, _t.position.z);
					}
				}
			}
			
			_t.position=new Vector3(dockObject.transform.position.x+posBeforeStop, _t.position.y, _t.position.z);

		
		}
		
		
	


		// Runs after the block above, so before the first launch it overrides the glue offset and
		// centres the ball on the dock.
		if(primadata)
		{
			_t.position=new Vector3(dockObject.transform.position.x, _t.position.y, _t.position.z);
			

			
		}
		
		// Dividing by curSpeed/maxSpeed scales the magnitude to exactly maxSpeed: at 40 with a max
		// of 37, the velocity is divided by about 1.08.
		curSpeed = Vector3.Magnitude(rigidbody.velocity);
		
		if(curSpeed > maxSpeed)
		{
			_t.rigidbody.velocity /= curSpeed / maxSpeed;
		}
		// The same scaling raises slow motion to minSpeed: 10 with a min of 27 is multiplied by
		// 2.7. A speed of 0 is skipped because the ratio would be 0 and the division would be by
		// zero.
		if(curSpeed < minSpeed && curSpeed>0f)
		{
			_t.rigidbody.velocity /= curSpeed / minSpeed;
		}	
	}

	void OnCollisionEnter (Collision col)
	{
		
		checkHit(col.gameObject);
		
		
	}
	
	
	/// <summary>
	/// Decides the result of a hit from the other object's tag. Tags change here at once, so a
	/// second hit before the next Update already sees the new tag. pozitieImagine is the brick's
	/// position at z -0.1, where a dropped power-up appears.
	/// </summary>
	void checkHit(GameObject obj)
	{
		float x1 = obj.transform.position.x;
		float y1 = obj.transform.position.y;
		
		Vector3 pozitieImagine=new Vector3(x1,y1,-0.1f);
		
		
		if(obj.tag == "caramidaUnu")//VERDE
		{
			
			rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitGreen);
			
			// With the solid power, a caramidaUnu brick is not broken but turned into
			// caramidaTrei, and SolidHits counts it.
			if(cam.GetComponent<bileCamera>().solid)
			{
				cam.GetComponent<bileCamera>().SolidHits++;
				obj.tag="caramidaTrei";
				deSchimbat=obj;
				trans1in3=true;
				if(skull)
					rigidbody.velocity=new Vector3(0,0,0);
				
				
				
				
			}
			else
				if(!cam.GetComponent<bileCamera>().solid)
			{
				cam.GetComponent<bileCamera>().score+=20;	
				
				// Every fourth brick this ball destroys drops a power-up. The counter belongs to
				// this ball and counts only caramidaUnu bricks.
				bricksSmashed++;
				
				deDistrus=obj;
				
				distrus=true;
				
				
				
				Instantiate(ballDestroySystem,obj.transform.position, obj.transform.rotation);
				
				if(bricksSmashed==4)
				{
					bricksSmashed=0;
					
					shuffleBag.Next();
					
					// Next is called before Current is read, and the drawn number picks the tag
					// below. The power-up joins listaPowers so a lost life can destroy it.
					random=shuffleBag.Current;
					newPowerUp= (GameObject) Instantiate(powerUp,pozitieImagine,Quaternion.identity);
					newPowerUp.name="powerUp";
					
					
					
					if(random==14)
						newPowerUp.tag="micsoreaza";	
					if(random==13)
						newPowerUp.tag="extra";
					if(random==12)
						newPowerUp.tag="mega";
					if(random==11)
						newPowerUp.tag="warp";
					if(random==10)
						newPowerUp.tag="die";	
					if(random==9)
						newPowerUp.tag="strange";	
					
					if(random==1)
						newPowerUp.tag="speed";			
					if(random==8)						
						newPowerUp.tag="gun";	
					if(random==4)						
						newPowerUp.tag="width";	
					if(random==3)
						newPowerUp.tag="solid";			
					if(random==6)						
						newPowerUp.tag="balls";	
					if(random==2)						
						newPowerUp.tag="bottle";	
					if(random==5)						
						newPowerUp.tag="glue";	
					if(random==7)
						newPowerUp.tag="carpet";
					
					cam.GetComponent<bileCamera>().listaPowers.Add(newPowerUp);
				}
				
				if(skull)
					rigidbody.velocity=new Vector3(0,0,0);
				
			}
			
			
		}
		else 
			if(obj.tag=="doc")
		{
			
			// The plain and the sticky dock sounds are chosen from MoveDock's flags, and each can
			// play.
			if(dockObject.GetComponent<MoveDock>().playDockSimple)
				rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitDock);
			
			if(dockObject.GetComponent<MoveDock>().playDockSticky)
				rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitDockGlue);
			
			
			// Glue catch, when not drunk: the ball stops and is held again, remembering a launch
			// direction and its offset on the dock.
			if(cam.GetComponent<bileCamera>().glue && !cam.GetComponent<bileCamera>().drunk)
			{
				float pozDock=obj.GetComponent<MeshRenderer>().bounds.center.x;
				
				float pozMinge=gameObject.GetComponent<MeshRenderer>().bounds.center.x;
				
				// The offset from the dock centre times 10 gives the horizontal part: a ball 0.3
				// right of centre gets 3.
				float a1=(pozMinge-pozDock)*10;
				
				// Normalized to length 1, so LaunchBall's force is the same wherever the ball was
				// caught.
				conserveVelocity=new Vector3(a1,rigidbody.velocity.y,0).normalized;
				
				
				
				posBeforeStop=_t.position.x-dockObject.transform.renderer.bounds.center.x;
				
				rigidbody.velocity=new Vector3(0,0,0);
				instan=false;
				moveOK=true;
				
				
			}
			else
			{
				
				
				float pozDock=obj.GetComponent<MeshRenderer>().bounds.center.x;
				
				float pozMinge=gameObject.GetComponent<MeshRenderer>().bounds.center.x;
				
				// The horizontal velocity comes from where the ball struck, 10 per unit from the
				// dock centre, so a hit 0.5 to the left leaves at -5. The vertical part is kept.
				float a1=(pozMinge-pozDock)*10;
				
				// A hit within 0.02 of the centre would give at most 0.2 sideways, so 1 is added
				// to push it off a near-vertical path.
				if(a1>=-0.2f && a1<=0.2f)
				{
					Debug.LogError("in interval");
					rigidbody.velocity=new Vector3(a1+1,rigidbody.velocity.y,0);
					
				}
				else
				{
					
					rigidbody.velocity=new Vector3(a1,rigidbody.velocity.y,0);
					
				}
				
				
				
				
				
				moveOK=false;
			}

			
			
		}
		else if(obj.tag=="LimitaDreapta" && moveOK)
		{
			// While the ball is held, collisions with this wall are switched off so the ball can
			// ride along with the dock. The colliders are saved so LaunchBall can switch them back
			// on.
			colliderBilaDreapta=gameObject.collider;
			colliderLimitaDreapta=obj.collider;
			
			Physics.IgnoreCollision(obj.collider,gameObject.collider,true);
			
			moveokdrp=true;
			coliderOk=true;	
			
			
		}
		else if(obj.tag=="LimitaDreapta")
		{
			
			
			rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitDock);
			
			
			float lim=obj.GetComponent<MeshRenderer>().bounds.center.x;
			
			float pozMinge=_t.GetComponent<MeshRenderer>().bounds.center.x;
			
			// Right wall bounce at 12 per unit of offset from the wall centre. A value of zero or
			// more is flipped and made 1.5 times larger so the ball heads left: an offset of 0.5
			// gives 6, then -9.
			float a1=(pozMinge-lim)*12;
			
			if(a1>=0)
				a1=-1*a1*1.5f;
			
			// A nearly flat ball, with vertical speed within 0.2 of zero, gets 1 added so it gains
			// some vertical motion.
			if(rigidbody.velocity.y>-0.2f && rigidbody.velocity.y <0.2f)
			{	
				rigidbody.velocity=new Vector3(a1,rigidbody.velocity.y+1f,0);
				
			}
			else				
			{
				rigidbody.velocity=new Vector3(a1,_t.rigidbody.velocity.y,0);
				
			}
			
			
		}
		else if(obj.tag=="LimitaStanga" && moveOK)
		{
			colliderBilaStanga=gameObject.collider;
			colliderLimitaStanga=obj.collider;
			
			Physics.IgnoreCollision(obj.collider,gameObject.collider,true);
			
			moveokstg=true;
			
			
		}else if(obj.tag=="LimitaStanga")
		{
			rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitDock);
			
			float lim=obj.GetComponent<MeshRenderer>().bounds.center.x;
			
			
			
			float pozMinge=_t.GetComponent<MeshRenderer>().bounds.center.x;
			
			// Mirrors the right wall: a value of zero or less is flipped and scaled by 1.5, so an
			// offset of -0.5 gives -6, then 9 to the right.
			float a1=(pozMinge-lim)*12;
			
			if(a1<=0)
				a1=-1*a1*1.5f;
			
			if(rigidbody.velocity.y>=-0.2f && rigidbody.velocity.y <=0.2f)
			{	
				rigidbody.velocity=new Vector3(a1,rigidbody.velocity.y+1f,0);
			}
			else				
			{
				rigidbody.velocity=new Vector3(a1,_t.rigidbody.velocity.y,0);
				
				
			}				
			
			
		}else if(obj.tag=="LimitaSus")
		{
			rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitDock);
			
			
		}
		else
			if(obj.tag=="caramidaDoi")//GALBEN
		{
			rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitYellow);
			
			// Solid turns a caramidaDoi brick into caramidaTrei. Without it, the brick scores 10
			// and drops to caramidaUnu, needing one more hit to break.
			if(cam.GetComponent<bileCamera>().solid)
			{
				cam.GetComponent<bileCamera>().SolidHits++;
				
				obj.tag="caramidaTrei";
				deSchimbat=obj;
				
				trans2in3=true;
				
				
				
				
				
			}
			else
				if(!cam.GetComponent<bileCamera>().solid)
			{
				cam.GetComponent<bileCamera>().score+=10;
				
				
				obj.tag="caramidaUnu";
				deSchimbat=obj;
				
				
				trans2in1=true;
				
				
				
				
			}
			
			
			
			
			// skull stops the ball on this brick whether or not solid is on.
			if(skull)
				rigidbody.velocity=new Vector3(0,0,0);
			
			
		}
		else if(obj.tag=="caramidaTrei")//ROSU
		{
			rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitRed);
			
			// caramidaTrei scores 15 and becomes caramidaDoi; under solid it stays as it is and
			// only the sound plays.
			if(!cam.GetComponent<bileCamera>().solid)
			{
				cam.GetComponent<bileCamera>().score+=15;
				
				deSchimbat=obj;
				
				obj.tag="caramidaDoi";
				trans3in2=true;
				
				
				
			}
			
			
		}
		else if(obj.tag=="caramidaPatru")//ALBASTRU
		{
			// caramidaPatru bricks only play a sound and never change or score here.
			rigidbody.audio.PlayOneShot(cam.GetComponent<bileCamera>().hitBlue);
		}
		
		
		
	}

	
	/// <summary>
	/// Picks the look each physics step. Solid gives red particles; otherwise a minSpeed above 21
	/// picks ball2 and colorSpeed, and anything else ball1 and firstColor. The particle system's z
	/// is reset to 0 each time.
	/// </summary>
	void FixedUpdate ()
	{
		if(!cam.GetComponent<bileCamera>().solid)
		{
			if(minSpeed>21)
			{	
				
				renderer.material=ball2;
				particleSystem.startColor=colorSpeed;
				float x=particleSystem.transform.position.x;
				float y=particleSystem.transform.position.y;
				particleSystem.transform.position=new Vector3(x,y,0);
			}
			else
				
			{
				
				renderer.material=ball1;
				particleSystem.startColor=firstColor;
				float x=particleSystem.transform.position.x;
				float y=particleSystem.transform.position.y;
				particleSystem.transform.position=new Vector3(x,y,0);
				
				
			}
			
		}
		else if(cam.GetComponent<bileCamera>().solid)
		{
			particleSystem.startColor=Color.red;
			float x=particleSystem.transform.position.x;
			float y=particleSystem.transform.position.y;
			particleSystem.transform.position=new Vector3(x,y,0);
		}
		
		
		
	}


	
	/// <summary>
	/// The ball leaves listaBile before Destroy, so the last-ball test in Update counts only live
	/// balls.
	/// </summary>
	void resetBall()
	{
		dockObject.GetComponent<MoveDock>().oldTexture=true;
		cam.GetComponent<bileCamera>().listaBile.Remove(gameObject);
		
		Destroy(gameObject);
		
	}
	
	void startBall()
	{
		
		StartCoroutine(LaunchBall(0.01f));
		
	}
	
	/// <summary>
	/// Update starts one of these every frame, so several may wait at once. After a launch moveOK
	/// is false, which stops the others from adding a second force.
	/// </summary>
	IEnumerator LaunchBall(float timp)
	{
		
		yield return new WaitForSeconds(timp);
		
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if (moveOK && touch.phase == TouchPhase.Ended) {
				
				// A glue catch left a direction to reuse; otherwise the ball gets a force of 10
				// straight up along its own local axes.
				if(conserveVelocity.y!=0)
				{
					
					rigidbody.AddRelativeForce(conserveVelocity);
					moveOK=false;
					
					// Switches back on the wall collisions turned off while the ball was held,
					// once per side, and clears their flags.
					if(moveokdrp)
					{
						Physics.IgnoreCollision(colliderBilaDreapta,colliderLimitaDreapta,false); 
						
						moveokdrp=false;
					}
					
					if(moveokstg)
					{
						Physics.IgnoreCollision(colliderBilaStanga,colliderLimitaStanga,false); 
						
						moveokstg=false;
					}
					
					
					// From here on, primadata no longer recentres the ball.
					primadata=false;
				}
				else
				{
					
					rigidbody.AddRelativeForce(new Vector3(0,10,0));
					moveOK=false;
					
					if(moveokdrp)
					{
						Physics.IgnoreCollision(colliderBilaDreapta,colliderLimitaDreapta,false); 
						
						moveokdrp=false;
					}
					
					if(moveokstg)
					{
						Physics.IgnoreCollision(colliderBilaStanga,colliderLimitaStanga,false); 
						
						moveokstg=false;
					}
					
					
					primadata=false;
					
				}
				
				
				
			}
		}
		
		
	}
}

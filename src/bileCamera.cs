/*
 * Runs one level of a paddle-and-ball brick game. Awake moves the side walls to the screen edges,
 * caches the paddle, first ball and bricks, and unlocks achievements from saved progress; Start
 * then gathers every ball and snapshots the starting positions. Each frame, Update applies the
 * audio settings, counts play time, runs the gun power-up volleys and raises the out-of-lives
 * flag, while OnGUI draws the win, lose, final and pause overlays from public flags such as
 * newlevel, menu and fire. Progress persists between scenes through PlayerPrefs keys such as
 * "lvlCurent", "maxLvl", "lives", "time", "mute" and "musicMute".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class bileCamera : MonoBehaviour {
	
	/// <summary>
	/// Every object tagged "ball" at Start. OnGUI stops each one while out of lives, and Update
	/// unlocks an achievement while it holds 8 or more.
	/// </summary>
	public List<GameObject> listaBile;
	public List<GameObject> listaBileTemp;

	public List<GameObject> listaPowers;
	public int counter = 3;
	/// <summary>
	/// Awake appends the three brick tags' objects to this list rather than replacing it, so any
	/// entries set in the Inspector stay in it.
	/// </summary>
	public List<GameObject> bricks;
	public GameObject bullet;
	public GameObject firstBall;

	/// <summary>
	/// Update clears solid and sets SolidHits back to zero once SolidHits reaches 3.
	/// </summary>
	public bool solid;
	public int SolidHits;
	
	public bool drunk;
	public bool glue;
	public bool moveOk;
	public bool okDestroy;

	/// <summary>
	/// While true, and no level-complete overlay is up, OnGUI shows the pause overlay and holds
	/// Time.timeScale at 0. Escape and the Menu key set it; only the pause overlay's buttons clear
	/// it.
	/// </summary>
	public bool menu;
	
	public ParticleSystem part;
	public GameObject ballInst;
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 posDock;
	public Quaternion dockRot;

	/// <summary>
	/// When set, Update submits the score once and, unless endgame is set, OnGUI shows the
	/// level-complete overlay.
	/// </summary>
	public bool newlevel;
	
	/// <summary>
	/// Starting x and y of the first object tagged "ball", read in Awake.
	/// </summary>
	public float iniPosX;
	public float iniPosY;
	
	protected bool pause;
	/// <summary>
	/// Seconds counted toward the next gun volley; Update sets it back to 0 after each volley.
	/// </summary>
	private float time;
	/// <summary>
	/// Set by Update when saved lives drop below 1; nothing in this class clears it, so the lose
	/// overlay stays until another scene loads.
	/// </summary>
	private bool noLives;
	/// <summary>
	/// Set by loadLevel when the saved level is already 72 or higher, so OnGUI shows the final
	/// overlay instead of loading another scene.
	/// </summary>
	private bool endgame;
	private float timeInGame;
	
	/// <summary>
	/// Update unlocks an achievement when this int is exactly 5, the only int strictly between 4
	/// and 6.
	/// </summary>
	public int speedCounter;
	/// <summary>
	/// Makes submitScore compare against the saved best only once per scene; submitScore clears it.
	/// </summary>
	private bool first = true;
	
	public Transform dockTransform;
	
	public bool fire;
	public int score;
	public bool highScore;
	public GUIStyle style;
	/// <summary>
	/// Seconds of scaled game time since Awake, so it stops while the pause overlay holds timeScale
	/// at 0. The Next button adds it to the saved total "time".
	/// </summary>
	public float timer;
	
	public bool noPowerUp = true;
	public bool speedFlag = true;
	/// <summary>
	/// Lets the under-30-seconds achievement be requested once; the Next button sets it true again.
	/// </summary>
	public bool blitz = true;

	public int powerCounter;
	
	public AudioClip fired;
	public AudioClip powerWidth;
	public AudioClip powerGlue;
	public AudioClip powerSolid;
	public AudioClip powerDrunk;
	public AudioSource sursaAudio;
	
	public AudioClip trage;
	public AudioClip hitGreen;
	public AudioClip hitYellow;
	public AudioClip hitRed;
	public AudioClip hitBlue;
	public AudioClip hitDock;
	public AudioClip hitLimita;
	public AudioClip gunPowerUp;
	public AudioClip fireBullet;
	public AudioClip speed;
	public AudioClip balls;
	public AudioClip buckshot;
	public AudioClip balldied;
	public AudioClip hitDockGlue;
	public AudioClip btnCliked;
	[HideInInspector]
	public AudioClip winSong;
	[HideInInspector]
	public AudioClip loseSong;
	public AudioSource muzicaFundalMeniuri;
	
	public ParticleSystem sistemParticuleSpeed;
	/// <summary>
	/// The bullet spawned most recently; each firing coroutine overwrites it.
	/// </summary>
	private GameObject glont;
	
	public Texture menus;
	public GUIStyle stil;
	public GUIStyle skinscore;
	
	public GUIStyle SoundOnStyle;
	public GUIStyle off;
	
	public GUIStyle skinBox;

	public GUIStyle skinResume;
	public GUIStyle skinRestart;
	public GUIStyle skinMenu;
	
	public GUIStyle skinOn;
	public GUIStyle skinOff;
	
	public GUIStyle skinNext;
	
	public GUIStyle skinBox2Btn;
	
	public Font FontSmall; 
	public Font FontLarge;
	
	/// <summary>
	/// Awake sets exactly one of these two from the screen dpi. The set one picks the font and the
	/// pixel offset (216 or 300) that centres the score label.
	/// </summary>
	private bool fontV1 = false;
	private bool fontV2 = false;

	public GameObject limitaDreapta;
	public GameObject limitaStanga;

	public Texture textureDockCentru;
	public Texture textureDockLaterale;
	public Texture textureDockGunNormal;
	public Texture textureGluedFireCentru;
	public Texture textureGluedFireLaterale;
	public Texture textureGluedFireNormal;

	public ParticleSystem shootReziduu;

	/// <summary>
	/// World-space points of the screen's bottom-left and bottom-right corners, from Awake. Only
	/// their x values place the walls.
	/// </summary>
	public Vector3 pLeft;
	public Vector3 pRight;
	public AudioSource sursaAudioMuzica;
	
	public GUIStyle skinBoxFade;
	
	public GUIStyle musicOn;
	public GUIStyle musicOff;
	
	public GUIStyle skinWin;
	public GUIStyle skinLose;
	public GUIStyle skinPause;
	public GUIStyle skinLoading;

	public bool loading;

	bool switchFundal = false;

	/// <summary>
	/// Makes the first Update call Resources.UnloadUnusedAssets once, then clears itself.
	/// </summary>
	bool unload = false;

	/// <summary>
	/// Ball and paddle positions captured in Awake, before any movement.
	/// </summary>
	public Vector3 ballPos;
	public Vector3 dockPos;
	private GameObject btnMenu;
	private int index;
	/// <summary>
	/// While set, Update raises the saved "maxLvl" once; levelFinishedOnce is the once guard.
	/// </summary>
	public bool levelFinished;
	private bool levelFinishedOnce;
	/// <summary>
	/// Guards the jingle and music switches, because OnGUI and Update run many times while an
	/// overlay is open. It is cleared after the first switch, and the pause overlay's buttons and
	/// the final overlay's buttons set it true again.
	/// </summary>
	private bool musicOnce = true;

	/// <summary>
	/// Awake runs before Start, so the walls, fonts and cached references are ready when Start
	/// reads them. GameObject.Find returns null for a missing name, so the dereferences that follow
	/// need the objects "dreapta", "stanga", "dock", "Ball" and a "ball"-tagged object to exist.
	/// </summary>
	void Awake(){
		
		levelFinished = false;
		levelFinishedOnce = true;

		btnMenu = GameObject.Find("Menu");

		unload = true;
		loading = false;


		limitaDreapta = GameObject.Find("dreapta");
		limitaStanga = GameObject.Find("stanga");

		pLeft = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
		pRight = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));

		// Only the x of each corner point is used, so each wall slides sideways to the screen edge
		// and keeps its own y and z.
		limitaStanga.transform.position = new Vector3(pLeft.x, limitaStanga.transform.position.y, limitaStanga.transform.position.z);
		limitaDreapta.transform.position = new Vector3(pRight.x, limitaDreapta.transform.position.y, limitaDreapta.transform.position.z);

		solid = false;
		
		Destroy(GameObject.Find("cub"));
		
		// A screen of 285 dpi or less gets the small font; any higher value gets the large one.
		if(Screen.dpi <= 285){
			skinscore.font = FontSmall;
			fontV1 = true;
		}else {
			skinscore.font = FontLarge;
			fontV2 = true;
		}
		
		// Time.timeScale is global and survives scene loads, so it is set back to normal here in
		// case the previous scene was left while frozen.
		Time.timeScale = 1;
		
		// Progress achievements depend on the saved level: 21 or more, 33 or more, 53 or more, and
		// exactly 72. Each one is requested again every time a level scene loads.
		if(PlayerPrefs.GetInt("lvlCurent") >= 21){
			OpenFeint.UnlockAchievement(1692622L);
		}
		if(PlayerPrefs.GetInt("lvlCurent") >= 33){
			OpenFeint.UnlockAchievement(1693962L);
		}
		if(PlayerPrefs.GetInt("lvlCurent") >= 53){
			OpenFeint.UnlockAchievement(1695242L);
		}
		if(PlayerPrefs.GetInt("lvlCurent") == 72){
			OpenFeint.UnlockAchievement(1702752L);
		}

		// The saved "time" holds total seconds, so dividing by 3600 gives hours. Each threshold is
		// strictly greater than, so 7300 seconds (about 2.03 hours) unlocks only the first two.
		if(PlayerPrefs.GetFloat("time") / 3600 > 1){
				OpenFeint.UnlockAchievement(1692842L);
		}
		if(PlayerPrefs.GetFloat("time") / 3600 > 2){
				OpenFeint.UnlockAchievement(1692852L);
		}
		if(PlayerPrefs.GetFloat("time") / 3600 > 3){
				OpenFeint.UnlockAchievement(1692862L);
		}
		if(PlayerPrefs.GetFloat("time") / 3600 > 5){
				OpenFeint.UnlockAchievement(1692872L);
		}
		
		bricks.AddRange(GameObject.FindGameObjectsWithTag("caramidaUnu"));
		bricks.AddRange(GameObject.FindGameObjectsWithTag("caramidaDoi"));
		bricks.AddRange(GameObject.FindGameObjectsWithTag("caramidaTrei"));
		
		timer = 0;
		
		// These lists are new on every scene load, so balls and power-ups from an earlier level
		// never carry over.
		listaBile = new List<GameObject>();
		listaBileTemp = new List<GameObject>();
		listaPowers = new List<GameObject>();

		SolidHits = 0;

		dockTransform = GameObject.Find("dock").transform;
		firstBall = GameObject.Find("Ball");
		ballPos = firstBall.transform.position;
		dockPos = dockTransform.position;

		iniPosX = GameObject.FindGameObjectWithTag("ball").transform.position.x;
		iniPosY = GameObject.FindGameObjectWithTag("ball").transform.position.y;
	}

	/// <summary>
	/// Start runs after every Awake in the scene, so all the ball objects exist when the list is
	/// filled. The positions and rotations of the first "ball" and "doc" objects are kept as the
	/// starting layout.
	/// </summary>
	void Start () {
		AdBannerObserver.Initialize(60);
		listaBile.AddRange(GameObject.FindGameObjectsWithTag("ball"));

		pos = GameObject.FindGameObjectWithTag("ball").transform.position;
		rot = GameObject.FindGameObjectWithTag("ball").transform.rotation;
		posDock = GameObject.FindGameObjectWithTag("doc").transform.position;
		dockRot = GameObject.FindGameObjectWithTag("doc").transform.rotation;
	}
	
	
	/// <summary>
	/// Scene names are "Scene" followed by the level number, and level 72 is the last. For example,
	/// a saved level of 5 stores 6 and loads "Scene6"; a saved level of 72 only sets endgame.
	/// </summary>
	void loadLevel(){

		if(PlayerPrefs.GetInt("lvlCurent") >= 72){
			endgame = true;
		}else if(PlayerPrefs.GetInt("lvlCurent") < 72){
			string lvl = "Scene" + (PlayerPrefs.GetInt("lvlCurent") + 1);
			Debug.LogError("lvl : "+lvl);
			int x = PlayerPrefs.GetInt("lvlCurent");
			Debug.LogError(" i : "+x);
			PlayerPrefs.SetInt("lvlCurent",x+1);
			Application.LoadLevel(lvl);
		}		
	}
	
	/// <summary>
	/// Unity can call OnGUI several times per frame, once for each GUI event, so one-shot actions
	/// such as the jingles sit behind musicOnce. The overlays are separate if-blocks, so more than
	/// one can draw in one call, with the later ones on top. Button sizes scale with the screen: a
	/// width of 480 gives buttons about 220 wide at x about 130.
	/// </summary>
	void OnGUI() {

		// The loading panel is drawn first, so any overlay drawn later in the same call covers it.
		if(loading){
			GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty,skinLoading);
		}

		if(endgame){
			
			// Stops the level music and plays the win jingle once, instead of on every GUI event.
			if(musicOnce){
				sursaAudioMuzica.Stop();
				audio.PlayOneShot(winSong);
				musicOnce = false;
			}
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty,skinBoxFade);
			GUI.Box(new Rect(0,Screen.height / 8.88f, Screen.width , Screen.height / 4.44f),string.Empty,skinWin);
			GUI.Box(new Rect(0,Screen.height / 2.96f, Screen.width , Screen.height / 2.22f),string.Empty,skinBox2Btn);
			
			// Going to the main menu refills the saved lives to 3, so the next run starts with
			// full lives.
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2,Screen.height / 2.35f , Screen.width / 2.18f , Screen.height / 10),string.Empty,skinMenu)){
				muzicaFundalMeniuri.Stop();
				sursaAudioMuzica.Play();
				audio.PlayOneShot(btnCliked);
				PlayerPrefs.SetInt("lives", 3);
				musicOnce = true;
				Application.LoadLevel("MainMenu");
			}
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2, Screen.height / 1.9f, Screen.width / 2.18f , Screen.height / 10),string.Empty,skinRestart) ){
				muzicaFundalMeniuri.Stop();
				sursaAudioMuzica.Play();
				audio.PlayOneShot(btnCliked);
				PlayerPrefs.SetInt("lives", 3);
				musicOnce = true;
				// Restart loads by build index, using the saved level number as the index, while
				// loadLevel loads by scene name.
				Application.LoadLevel(PlayerPrefs.GetInt("lvlCurent"));
		}	
			
			// Only the stored values 0 and 1 draw a toggle; clicking flips the value, and Update
			// applies it to the volumes on the next frame.
			if(PlayerPrefs.GetInt("mute") == 0){
			if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.77f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOn)){
					PlayerPrefs.SetInt("mute",1);
				}
			}else if(PlayerPrefs.GetInt("mute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.77f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOff))	{
				PlayerPrefs.SetInt("mute",0);
				}
			}
			if(PlayerPrefs.GetInt("musicMute") == 0){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.121f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOn)){
					PlayerPrefs.SetInt("musicMute",1);
				}
		   }else if(PlayerPrefs.GetInt("musicMute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.121f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOff))	{
					PlayerPrefs.SetInt("musicMute",0);
				}
			}
		}
		
		// While out of lives, every ball is stopped and movement is turned off, so play cannot go
		// on behind the lose overlay.
		if(noLives){

			// All balls are stopped and movement is disabled on every frame while noLives is set.
			foreach(GameObject ball in listaBile)
			{
				ball.rigidbody.velocity = new Vector3(0,0,0);
			}
			moveOk = false;

			if(musicOnce){
				
				sursaAudioMuzica.Stop();
				audio.PlayOneShot(loseSong);
				musicOnce = false;
			}
			
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty,skinBoxFade);
			GUI.Box(new Rect(0,Screen.height / 8.88f, Screen.width , Screen.height / 4.44f),string.Empty,skinLose);
			GUI.Box(new Rect(0,Screen.height / 2.96f, Screen.width , Screen.height / 2.22f),string.Empty,skinBox2Btn);
			
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2,Screen.height / 2.35f , Screen.width / 2.18f , Screen.height / 10),string.Empty,skinMenu)){
			
				audio.PlayOneShot(btnCliked);
				PlayerPrefs.SetInt("lives", 3);
				Application.LoadLevel("MainMenu");
			}
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2, Screen.height / 1.9f, Screen.width / 2.18f , Screen.height / 10),string.Empty,skinRestart) ){
			
				audio.PlayOneShot(btnCliked);
				PlayerPrefs.SetInt("lives", 3);
				Application.LoadLevel(PlayerPrefs.GetInt("lvlCurent"));
			}
			// The score is tinted red on the lose overlay; fontV1 and fontV2 pick the offset that
			// centres the label for that font.
			if(fontV1){
				skinscore.normal.textColor = new Color(1.0F, 0.082F, 0.039F);
				GUI.Label(new Rect((Screen.width - 216) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : " + score.ToString(),skinscore);
			}else if(fontV2){
				skinscore.normal.textColor = new Color(1.0F, 0.082F, 0.039F);
				GUI.Label(new Rect((Screen.width - 300) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : " + score.ToString(),skinscore);
			}	
		
			if(PlayerPrefs.GetInt("mute") == 0){
			if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.77f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOn)){
					PlayerPrefs.SetInt("mute",1);
				}
			}else if(PlayerPrefs.GetInt("mute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.77f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOff))	{
				PlayerPrefs.SetInt("mute",0);
				}
			}
			if(PlayerPrefs.GetInt("musicMute") == 0){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.121f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOn)){
					PlayerPrefs.SetInt("musicMute",1);
				}
			}else if(PlayerPrefs.GetInt("musicMute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.121f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOff))	{
					PlayerPrefs.SetInt("musicMute",0);
				}
			}
		}
		
		// Runs on every GUI event while the level-complete overlay is up, so fire and drunk cannot
		// come back on while it shows.
		if(!endgame && newlevel){
			fire = false;
			drunk = false;

			// The fast-clear achievement needs fewer than 30 seconds on timer; clearing blitz
			// keeps the request from repeating on every event.
			if(timer < 30 && blitz){
				OpenFeint.UnlockAchievement(1692822L);
				blitz = false;
			}

			if(musicOnce){
				sursaAudioMuzica.Stop();
				audio.PlayOneShot(winSong);
				musicOnce = false;
			}

			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty,skinBoxFade);
			GUI.Box(new Rect(0,Screen.height / 8.88f, Screen.width , Screen.height / 4.44f),string.Empty,skinWin);
			GUI.Box(new Rect(0,Screen.height / 2.96f, Screen.width , Screen.height / 1.81f),string.Empty,skinBox);
			
			// Next adds this level's seconds to the saved total before loading, so the hour
			// achievements in the next Awake include this level. Lives refill to 3 and unused
			// assets are released before the scene changes.
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2,Screen.height / 2.35f , Screen.width / 2.18f , Screen.height / 10),string.Empty,skinNext)){
				
				audio.PlayOneShot(btnCliked);
				blitz = true;
			
				float z = PlayerPrefs.GetFloat("time");
				PlayerPrefs.SetFloat("time", z + timer);
				PlayerPrefs.SetInt("lives", 3);
				Resources.UnloadUnusedAssets();
		
				loadLevel();
			}
			
			// Unlike the other restarts, this one does not refill lives.
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2, Screen.height / 1.9f, Screen.width / 2.18f , Screen.height / 10),string.Empty,skinRestart) ){

				audio.PlayOneShot(btnCliked);
				Application.LoadLevel(PlayerPrefs.GetInt("lvlCurent"));
		}
			
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2, Screen.height / 1.6f, Screen.width/2.18f , Screen.height / 10),string.Empty,skinMenu)){

				audio.PlayOneShot(btnCliked);
				PlayerPrefs.SetInt("lives", 3);
				Application.LoadLevel("MainMenu");
			}
			
			if(PlayerPrefs.GetInt("mute") == 0){
			if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.95f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOn)){
					PlayerPrefs.SetInt("mute",1);
				}
			}else if(PlayerPrefs.GetInt("mute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.95f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOff))	{
					PlayerPrefs.SetInt("mute",0);
				}
			}
			if(PlayerPrefs.GetInt("musicMute") == 0){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.38f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOn)){
					PlayerPrefs.SetInt("musicMute",1);
				}
			}else if(PlayerPrefs.GetInt("musicMute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.38f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOff))	{
					PlayerPrefs.SetInt("musicMute",0);
				}
			}
			if(fontV1){
				skinscore.normal.textColor = new Color(0.0F, 0.973F, 0.071F, 1.0F);
				GUI.Label(new Rect((Screen.width - 216) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : " + score.ToString(),skinscore);
			}else if(fontV2){
				skinscore.normal.textColor = new Color(0.0F, 0.973F, 0.071F, 1.0F);
				GUI.Label(new Rect((Screen.width - 300) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : " + score.ToString(),skinscore);
			}
		}
		
		// Time.timeScale is set to 0 on every GUI event while paused, which freezes physics, timer
		// and the coroutines' waits. Each of the three buttons sets it back to 1 before leaving
		// the pause.
		if(menu && !newlevel ){
			Time.timeScale = 0;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, skinBoxFade);
			GUI.Box(new Rect(0,Screen.height / 8.88f, Screen.width , Screen.height / 4.44f),string.Empty,skinPause);
			GUI.Box(new Rect(0,Screen.height / 2.96f, Screen.width , Screen.height / 1.81f),string.Empty,skinBox);
			
			// Resume sets musicOnce again, so the next Escape press can swap the music once more.
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2,Screen.height / 2.35f , Screen.width / 2.18f , Screen.height / 10),string.Empty,skinResume)){
				musicOnce = true;
			
				muzicaFundalMeniuri.Stop();
				sursaAudioMuzica.Play();
				audio.PlayOneShot(btnCliked);
				Time.timeScale = 1;
				menu = false;
			}
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2, Screen.height / 1.9f , Screen.width / 2.18f , Screen.height / 10),string.Empty,skinRestart)){
				musicOnce = true;
			
				muzicaFundalMeniuri.Stop();
				sursaAudioMuzica.Play();
				audio.PlayOneShot(btnCliked);
				Time.timeScale = 1;
				menu = false;
				PlayerPrefs.SetInt("lives", 3);
				Application.LoadLevel(PlayerPrefs.GetInt("lvlCurent"));
			
		}	
			
			if(GUI.Button (new Rect((Screen.width - Screen.width / 2.18f) / 2, Screen.height / 1.6f , Screen.width / 2.18f , Screen.height / 10),string.Empty,skinMenu)){
				musicOnce = true;
				
				muzicaFundalMeniuri.Stop();
				sursaAudioMuzica.Play();
				audio.PlayOneShot(btnCliked);
				// Turns on the full-screen loading panel for any GUI events that run before the
				// main menu scene replaces this one.
				loading = true;
				Time.timeScale = 1;
				PlayerPrefs.SetInt("lives", 3);
				menu = false;
			
				Application.LoadLevel("MainMenu");
			}
			
			// These toggles sit at different heights (1.95 and 2.38) from the lose and final
			// overlays, to match the taller panel behind them.
			if(PlayerPrefs.GetInt("mute") == 0){
			if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.95f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOn)){
					PlayerPrefs.SetInt("mute",1);
				}
			}else if(PlayerPrefs.GetInt("mute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 1.95f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,skinOff))	{
				PlayerPrefs.SetInt("mute",0);
				}
			}
			if(PlayerPrefs.GetInt("musicMute") == 0){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.38f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOn)){
					PlayerPrefs.SetInt("musicMute",1);
				}
			}else if(PlayerPrefs.GetInt("musicMute") == 1){
				if(GUI.Button (new Rect(Screen.width - Screen.width / 7.5f, Screen.height - Screen.height / 2.38f, Screen.width / 7.5f, Screen.height / 11.76f),string.Empty,musicOff))	{
					PlayerPrefs.SetInt("musicMute",0);
				}
			}
			if(fontV1){
				// The paused score is tinted cyan; scores of 1000 and above are shown without
				// padding.
				skinscore.normal.textColor = new Color(0.0F, 0.918F, 1F, 1F);
				// The score is padded to four digits: 5 shows as "0005" and 42 as "0042".
				if(score < 10){
					GUI.Label(new Rect((Screen.width - 216) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : 000" + score.ToString(),skinscore);
				}else if(score < 100){
					GUI.Label(new Rect((Screen.width - 216) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : 00" + score.ToString(),skinscore);
				}else if(score < 1000){
					GUI.Label(new Rect((Screen.width - 216) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : 0" + score.ToString(),skinscore);
				}else if(score >= 1000){
					GUI.Label(new Rect((Screen.width - 216) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : " + score.ToString(),skinscore);
				}
			}else if(fontV2){
				skinscore.normal.textColor = new Color(0.0F, 0.918F, 1F, 1F);
				if(score < 10){
					GUI.Label(new Rect((Screen.width - 300) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : 000" + score.ToString(),skinscore);
				}else if(score < 100){
					GUI.Label(new Rect((Screen.width - 300) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : 00" + score.ToString(),skinscore);
				}else if(score < 1000){
					GUI.Label(new Rect((Screen.width - 300) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : 0" + score.ToString(),skinscore);
				}else if(score >= 1000){
					GUI.Label(new Rect((Screen.width - 300) / 2, Screen.height / 4.21f, Screen.width, Screen.height),"Score : " + score.ToString(),skinscore);
				}
			}	
		}
	}	

	/// <summary>
	/// Sends the score to the leaderboard matched to the saved level. Only levels 1 to 72 match,
	/// and each level matches exactly one branch; any other value sends nothing.
	/// </summary>
	void submitOPF(){
		if(PlayerPrefs.GetInt("lvlCurent") == 1) {OpenFeint.SubmitHighScore(score, 1182707L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 2) {OpenFeint.SubmitHighScore(score, 1182717L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 3) {OpenFeint.SubmitHighScore(score, 1182727L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 4) {OpenFeint.SubmitHighScore(score, 1182737L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 5) {OpenFeint.SubmitHighScore(score, 1182747L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 6) {OpenFeint.SubmitHighScore(score, 1182757L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 7) {OpenFeint.SubmitHighScore(score, 1182767L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 8) {OpenFeint.SubmitHighScore(score, 1182777L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 9) {OpenFeint.SubmitHighScore(score, 1182787L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 10) {OpenFeint.SubmitHighScore(score, 1182797L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 11) {OpenFeint.SubmitHighScore(score, 1182807L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 12) {OpenFeint.SubmitHighScore(score, 1182817L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 13) {OpenFeint.SubmitHighScore(score, 1182827L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 14) {OpenFeint.SubmitHighScore(score, 1182837L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 15) {OpenFeint.SubmitHighScore(score, 1182847L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 16) {OpenFeint.SubmitHighScore(score, 1182857L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 17) {OpenFeint.SubmitHighScore(score, 1182867L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 18) {OpenFeint.SubmitHighScore(score, 1182877L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 19) {OpenFeint.SubmitHighScore(score, 1182887L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 20) {OpenFeint.SubmitHighScore(score, 1182897L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 21) {OpenFeint.SubmitHighScore(score, 1187197L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 22) {OpenFeint.SubmitHighScore(score, 1187207L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 23) {OpenFeint.SubmitHighScore(score, 1187217L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 24) {OpenFeint.SubmitHighScore(score, 1187227L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 25) {OpenFeint.SubmitHighScore(score, 1187237L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 26) {OpenFeint.SubmitHighScore(score, 1187247L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 27) {OpenFeint.SubmitHighScore(score, 1187267L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 28) {OpenFeint.SubmitHighScore(score, 1187277L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 29) {OpenFeint.SubmitHighScore(score, 1187287L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 30) {OpenFeint.SubmitHighScore(score, 1187297L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 31) {OpenFeint.SubmitHighScore(score, 1187307L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 32) {OpenFeint.SubmitHighScore(score, 1187317L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 33) {OpenFeint.SubmitHighScore(score, 1187977L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 34) {OpenFeint.SubmitHighScore(score, 1187987L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 35) {OpenFeint.SubmitHighScore(score, 1187997L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 36) {OpenFeint.SubmitHighScore(score, 1188007L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 37) {OpenFeint.SubmitHighScore(score, 1188017L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 38) {OpenFeint.SubmitHighScore(score, 1188027L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 39) {OpenFeint.SubmitHighScore(score, 1188037L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 40) {OpenFeint.SubmitHighScore(score, 1188047L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 41) {OpenFeint.SubmitHighScore(score, 1188057L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 42) {OpenFeint.SubmitHighScore(score, 1188067L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 43) {OpenFeint.SubmitHighScore(score, 1188077L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 44) {OpenFeint.SubmitHighScore(score, 1188087L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 45) {OpenFeint.SubmitHighScore(score, 1188097L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 46) {OpenFeint.SubmitHighScore(score, 1188107L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 47) {OpenFeint.SubmitHighScore(score, 1188117L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 48) {OpenFeint.SubmitHighScore(score, 1188127L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 49) {OpenFeint.SubmitHighScore(score, 1188137L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 50) {OpenFeint.SubmitHighScore(score, 1188147L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 51) {OpenFeint.SubmitHighScore(score, 1188157L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 52) {OpenFeint.SubmitHighScore(score, 1188167L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 53) {OpenFeint.SubmitHighScore(score, 1191217L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 54) {OpenFeint.SubmitHighScore(score, 1191227L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 55) {OpenFeint.SubmitHighScore(score, 1191237L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 56) {OpenFeint.SubmitHighScore(score, 1191247L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 57) {OpenFeint.SubmitHighScore(score, 1191257L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 58) {OpenFeint.SubmitHighScore(score, 1191267L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 59) {OpenFeint.SubmitHighScore(score, 1191277L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 60) {OpenFeint.SubmitHighScore(score, 1191287L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 61) {OpenFeint.SubmitHighScore(score, 1191297L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 62) {OpenFeint.SubmitHighScore(score, 1191307L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 63) {OpenFeint.SubmitHighScore(score, 1191317L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 64) {OpenFeint.SubmitHighScore(score, 1191327L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 65) {OpenFeint.SubmitHighScore(score, 1191337L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 66) {OpenFeint.SubmitHighScore(score, 1191347L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 67) {OpenFeint.SubmitHighScore(score, 1191357L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 68) {OpenFeint.SubmitHighScore(score, 1191367L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 69) {OpenFeint.SubmitHighScore(score, 1191377L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 70) {OpenFeint.SubmitHighScore(score, 1191387L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 71) {OpenFeint.SubmitHighScore(score, 1191397L);}
		if(PlayerPrefs.GetInt("lvlCurent") == 72) {OpenFeint.SubmitHighScore(score, 1191407L);}
	}
	
	/// <summary>
	/// The best score for a level is kept under "score" plus the level number, for example
	/// "score7". A missing key reads as 0, so any positive score is saved the first time. The new
	/// score is stored only if strictly greater, and the leaderboard submit happens whatever the
	/// result. Clearing first stops Update's newlevel &amp;&amp; first check from calling this
	/// again.
	/// </summary>
	void submitScore(){
			if(first){
				int oldScore, newScore;
				int x = PlayerPrefs.GetInt("lvlCurent");
				string s = "score" + x.ToString();
				oldScore = PlayerPrefs.GetInt(s);
				newScore = score;
				
				if(newScore > oldScore){
					PlayerPrefs.SetInt(s,newScore);
					highScore = true;
				}	
			}
				
			
			first = false;
			highScore = true;
			submitOPF();
	}
	
	 /// <summary>
	 /// Each of these coroutines waits timp seconds of scaled time, then swaps the paddle's
	 /// texture. Update starts them beside the firing coroutines so the paddle image changes along
	 /// with the shots.
	 /// </summary>
	 private IEnumerator DockGluedLaterale(float timp){
		yield return new WaitForSeconds(timp);
		dockTransform.renderer.material.mainTexture = textureGluedFireLaterale;
    }
	
	 private IEnumerator DockGluedCentru(float timp){
		yield return new WaitForSeconds(timp);
		dockTransform.renderer.material.mainTexture = textureGluedFireCentru;
    }
	 private IEnumerator DockGluedNormal(float timp){
		yield return new WaitForSeconds(timp);
		dockTransform.renderer.material.mainTexture = textureGluedFireNormal;
    }
	private IEnumerator DockLaterale(float timp){
		yield return new WaitForSeconds(timp);
		dockTransform.renderer.material.mainTexture = textureDockLaterale;
    }
	
	private IEnumerator DockCentru(float timp){
		yield return new WaitForSeconds(timp);
		dockTransform.renderer.material.mainTexture = textureDockCentru;
    }
	 private IEnumerator DockGunNormal(float timp){
		yield return new WaitForSeconds(timp);
		dockTransform.renderer.material.mainTexture = textureDockGunNormal;
    }

	 /// <summary>
	 /// Fires from the lower-left corner of the paddle, 0.5 units in from its edges, and places a
	 /// firing effect at the same point. FireCentreLeft fires 1.5 units left of the centre and
	 /// FireCentreRight 1.5 units right of it.
	 /// </summary>
	 private IEnumerator FireLeft(float timp){
		yield return new WaitForSeconds(timp);
		float Xmin = dockTransform.renderer.bounds.min.x;
			float Ymin = dockTransform.renderer.bounds.min.y;		
		     
		Vector3 bulpos = new Vector3(Xmin+0.5f,Ymin+0.5f,0f);
			Instantiate (shootReziduu,bulpos,  Quaternion.Euler(-90, 0, 0));
			// Renaming the clone replaces Unity's default "(Clone)" suffix, so every bullet
			// carries the same name.
			glont = Instantiate (bullet,bulpos, Quaternion.identity) as GameObject;
		    glont.name = "bullet";
			audio.PlayOneShot(fired);
	 }
	 /// <summary>
	 /// Fires from the upper-right corner, 0.5 units in from the right edge. Only FireLeft and
	 /// FireCentreLeft play the firing sound, so each volley plays it twice.
	 /// </summary>
	 private IEnumerator FireRight(float timp){
		yield return new WaitForSeconds(timp);
		float Xmax = dockTransform.renderer.bounds.max.x;
			float Ymax = dockTransform.renderer.bounds.max.y;
		
		Vector3 bulpos1 = new Vector3(Xmax-0.5f,Ymax,0f);
			Instantiate (shootReziduu,bulpos1,  Quaternion.Euler(-90, 0, 0));
			glont = Instantiate (bullet,bulpos1, Quaternion.identity)as GameObject;
		glont.name = "bullet";
		
	 }
	 private IEnumerator FireCentreLeft(float timp){
		yield return new WaitForSeconds(timp);
		float Xcen = dockTransform.renderer.bounds.center.x;
			float Ycen = dockTransform.renderer.bounds.center.y;
		
		Vector3 bulpos2 = new Vector3(Xcen - 1.5f,Ycen,0f);
			Instantiate (shootReziduu,bulpos2,  Quaternion.Euler(-90, 0, 0));
			glont = Instantiate (bullet,bulpos2, Quaternion.identity) as GameObject;
		    glont.name = "bullet";
			audio.PlayOneShot(fired);
	 }
	 private IEnumerator FireCentreRight(float timp){
		yield return new WaitForSeconds(timp);
		float Xcen = dockTransform.renderer.bounds.center.x;
			float Ycen = dockTransform.renderer.bounds.center.y;
		
		Vector3 bulpos2 = new Vector3(Xcen + 1.5f,Ycen,0f);
			Instantiate (shootReziduu,bulpos2,  Quaternion.Euler(-90, 0, 0));
			glont = Instantiate (bullet,bulpos2, Quaternion.identity)as GameObject;
		glont.name = "bullet";
		
	 }

	/// <summary>
	/// Runs once per frame. It updates progress, audio volumes, achievements and the gun cycle,
	/// then checks lives and the pause keys.
	/// </summary>
	void Update(){

		if(levelFinished){
			Debug.LogError("PHASE 2");
			// The once guard keeps the PlayerPrefs write to a single frame. Subtracting 1 and
			// adding it back stores the current level itself, so a saved level of 12 with "maxLvl"
			// at 10 raises it to 12, and "maxLvl" is never lowered.
			if(levelFinishedOnce){
				Debug.LogError("PHASE 3");
				if(PlayerPrefs.GetInt("lvlCurent") >= PlayerPrefs.GetInt("maxLvl")){
					int x = PlayerPrefs.GetInt("lvlCurent") - 1;
					Debug.LogError(" x :" + x);
					PlayerPrefs.SetInt("maxLvl",x + 1);
					Debug.LogError("PHASE 4");
				}	
				levelFinishedOnce = false;
			}
		}

		if(unload){
			Resources.UnloadUnusedAssets();
			unload = false;
		}

		// The solid state lasts three hits; at the third, both the flag and the count are reset.
		if(SolidHits >= 3){
			solid = false;
			SolidHits = 0;
		}

		// Volumes are applied every frame, so a toggle clicked in OnGUI takes effect on the next
		// frame. With music on, the game music plays at 0.25 and the menu music at full volume.
		if(PlayerPrefs.GetInt("musicMute") == 1){
			sursaAudioMuzica.volume = 0.0f;
			muzicaFundalMeniuri.volume = 0.0f;
		}
		if(PlayerPrefs.GetInt("musicMute") == 0){
			sursaAudioMuzica.volume = 0.25f;
			muzicaFundalMeniuri.volume = 1f;
		}
		if(PlayerPrefs.GetInt("mute") == 1){
			audio.volume = 0f;
		}
		if(PlayerPrefs.GetInt("mute") == 0){
			audio.volume = 1f;
		}
		
		// Requested on every frame while 8 or more balls are listed.
		if(listaBile.Count >= 8){
				OpenFeint.UnlockAchievement(1692832L);
		}
		
		// Uses scaled time, so the timer stops while the pause overlay holds timeScale at 0.
		timer += Time.deltaTime;

		// The achievement and the clearing of speedFlag use the same test, so the unlock is
		// requested once and the check then stops.
		if(speedFlag){
			if(speedCounter > 4 && speedCounter < 6){
				OpenFeint.UnlockAchievement(1692552L);
			}
			if(speedCounter > 4 && speedCounter < 6){
				speedFlag = false;
			}
		}

		// Fires about once a second: time builds up until it passes 1 second, then one volley is
		// scheduled and time goes back to 0. A volley is the left and right shots at 0.1 s and the
		// two centre shots at 0.3 s, with paddle textures at 0.1, 0.2, 0.3 and 0.4 s so the image
		// follows the shots.
		if(fire && !glue){
			time += Time.deltaTime;
				if(time > 1){

						StartCoroutine(FireLeft(0.1f));
	 					StartCoroutine(DockLaterale(0.1f));

						StartCoroutine(FireRight(0.1f));
						StartCoroutine(DockGunNormal(0.2f));

						StartCoroutine(FireCentreLeft(0.3f));
						StartCoroutine(DockCentru(0.3f));

						StartCoroutine(FireCentreRight(0.3f));
						StartCoroutine(DockGunNormal(0.4f));

					time = 0;
				}
			
		}
		// The same volley as above, but with glued textures, so the paddle keeps its glue look
		// while firing. Both branches share time, so switching glue mid-cycle keeps the count.
		if(fire && glue){
			time += Time.deltaTime;
				if(time > 1){

						StartCoroutine(FireLeft(0.1f));
	 					StartCoroutine(DockGluedLaterale(0.1f));

						StartCoroutine(FireRight(0.1f));
					     StartCoroutine(DockGluedNormal(0.2f));

						StartCoroutine(FireCentreLeft(0.3f));
						StartCoroutine(DockGluedCentru(0.3f));

						StartCoroutine(FireCentreRight(0.3f));
						StartCoroutine(DockGluedNormal(0.4f));

					time = 0;
				}
			
		}
		// Runs on the first frame that newlevel is set; submitScore clears first, so it does not
		// run again.
		if(newlevel && first)	submitScore();
		
		// A saved lives value of 0 or less turns on the lose state; the overlay's buttons set
		// lives back to 3 before loading another scene.
		if(PlayerPrefs.GetInt("lives") < 1){
			noLives = true;
			
	}
		// GetKey is true on every frame the key is held, so menu is set again each frame. The
		// music switch runs only once, behind musicOnce, which Resume sets again.
		if(Input.GetKey (KeyCode.Escape)){
		        	menu = true;
		        	if(musicOnce){
				sursaAudioMuzica.Stop();
				muzicaFundalMeniuri.Play();
				musicOnce = false;
				}
		        }
		// Unlike the Escape branch, this one needs musicOnce and leaves it set, so it switches the
		// music on every frame the key is held.
		if(Input.GetKey(KeyCode.Menu) && musicOnce){
            sursaAudioMuzica.Stop();
            muzicaFundalMeniuri.Play();
			menu = true;
		}
		
		
	}
}

/*
 * Runs the main menu with Unity's immediate-mode GUI: a front page of buttons and a scrollable
 * grid of level buttons, switched by the menu and showLvl flags. Update sets audio volumes from
 * the saved mute settings, turns touch drags into scroll offset, and uses startmoving to decide
 * whether a tap may press a level button. Escape returns to the front page. When a level is
 * picked, OnGUI saves its number and three lives to PlayerPrefs and loads the scene with that
 * build index.
 */
using UnityEngine;

public class myMainMenu : MonoBehaviour
{
    public Texture play, stop;

    public GUIStyle skin, lvlSelectSkin, highScore, skinPage;

    /// <summary>
    /// esc latches true while Escape is held and stays true until the Play button clears it; while
    /// it is set, Update forces the front page every frame.
    /// </summary>
    bool selectLvl, esc;
    float time;

    private bool menu = true;
    /// <summary>
    /// Level buttons act only while this is false, so a drag that scrolls the grid does not also
    /// start a level.
    /// </summary>
    private bool startmoving = true;

    Vector3 destCamera;

    public Vector2 scrollViewVectoir;

    bool showLvl;
    public Texture decorTexture;
    int maxLevel;
    GameObject info;

    float startTime;
    Vector2 startPos;
    bool increment;

    int cameraSelelctLevelY;



    public AudioClip btnclicked;

    public GUIStyle menuSelect, skinPlay, skinExit, skinScore, soundOnSkin, off, skinBox, logo, playOK, playOff;
    public Font fontSmall, fontLarge;
    public float pixelRatio;

    public float timerLoading;

    bool load;

    public GUIStyle levelSkinOne, levelSkinTwo, levelSkinThree;

    bool fontV1, fontV2;

    float timpFrame;
    public GUIStyle musicOn, musicOff, footer;

    public AudioSource sursaAudioMuzica;

    public GUIStyle skinLoading,skinMoreGames;
    
    void Awake()
    {
        Time.timeScale = 1.0f;

		// Screens up to 285 dpi get fontSmall for the level button styles; denser screens get
		// fontLarge.
		if (Screen.dpi <= 285)
        {
            playOK.font = fontSmall;
            playOff.font = fontSmall;

          fontV1=true;
		}
        else
        {
            playOK.font = fontLarge;
            playOff.font = fontLarge;
           
            fontV2=true;
		}


        // World units per screen pixel for an orthographic camera: size 5 over 800 pixels gives 10
        // / 800 = 0.0125.
        pixelRatio = camera.orthographicSize * 2.0f / camera.pixelHeight;

        scrollViewVectoir = Vector2.zero;
        // Highest unlocked button index; a missing key reads as 0, which leaves only the first
        // level enabled.
        maxLevel = PlayerPrefs.GetInt("maxLvl");
    }
	// Use this for initialization
	void Start () 
	{

        AdBannerObserver.Initialize(60.0f);

	}
	// Update is called once per frame
	void Update () 
	{
        // Volumes follow the saved flags every frame, so a toggle pressed in OnGUI takes effect on
        // the next Update; values other than 0 and 1 leave the volume unchanged.
        if (PlayerPrefs.GetInt("musicMute") == 1)
        {
            sursaAudioMuzica.volume = 0;
        }

        if (PlayerPrefs.GetInt("musicMute") == 0)
        {
            sursaAudioMuzica.volume = 0.25f;
        }
        if (PlayerPrefs.GetInt("mute") == 1)
        {
            audio.volume = 0;
        }

        if (PlayerPrefs.GetInt("mute") == 0)
        {
            audio.volume = 1;
        }

		if (Input.touchCount > 0) {

			bool toc =  false;

			Touch touch = Input.GetTouch(0);


			if (touch.phase == TouchPhase.Moved) {
				Vector2 deltaPosition = touch.deltaPosition * (Time.deltaTime / touch.deltaTime);


				scrollViewVectoir.y += deltaPosition.y;

				// A moving touch allows taps again unless its vertical step is between 3.5 and
				// 10.5 pixels either way: a step of 2 or 15 leaves startmoving true, while 5 or -8
				// sets it false.
				startmoving = true;

				if (touch.deltaPosition.y == 0) {

					startmoving = true;
				} else if ((touch.deltaPosition.y >= 3.5f && touch.deltaPosition.y < 10.5f) || (touch.deltaPosition.y <= -3.5f && touch.deltaPosition.y > -10.5f)) {
					startmoving = false;
				}
			}

			if (touch.phase == TouchPhase.Stationary && toc) {
				startmoving = true;
			} else if (touch.phase == TouchPhase.Began) {
				// A new touch always makes the level buttons pressable.
				startmoving = false;
			}
		}

		if (Input.GetKey (KeyCode.Escape)) {
			esc = true;
		}

		// Comes after the key check, so the same frame already returns to the front page.
		if (esc) {
			showLvl = false;
			menu = true;
		}


	}

    void OnGUI()
    {

        // The loading overlay is drawn over whichever page is on, and showLvl is cleared, so the
        // grid stops drawing from the frame after a level is picked.
        if (load)
        {
            showLvl = false;


            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", skinLoading);


        }


        if (menu)
        {
            // Restores GUI.enabled, which the grid loop leaves false when its last button is
            // locked.
            GUI.enabled = true;

            GUI.Box(new Rect(0, 0, Screen.width, Screen.height / 2.96f), "", logo);

            GUI.Box(new Rect(0, (Screen.height / 3.0769f) + ((2 * (Screen.width - Screen.width / 1.043f)) / 2f), Screen.width, Screen.height / 1.81f), "", skinBox);

            if (GUI.Button(new Rect((Screen.width - (Screen.width / 2.2f)) / 2f, Screen.height / 2.3f, Screen.width / 2.18f, Screen.height / 10f), "", skinPlay))
            {

                audio.PlayOneShot(btnclicked);
                showLvl = true;
                menu = false;


                menu = false;
                esc = false;
                time = 0;

			}

            if (GUI.Button(new Rect((Screen.width - (Screen.width / 2.2f)) / 2f, Screen.height / 1.86f, Screen.width / 2.18f, Screen.height / 10f), "", skinScore))
            {
                audio.PlayOneShot(btnclicked);

                OpenFeint.LaunchDashboard();

			}
			if (GUI.Button(new Rect((Screen.width - (Screen.width / 2.2f)) / 2f, Screen.height / 1.560f, Screen.width / 2.18f, Screen.height / 10f), "", skinExit))
			{
                audio.PlayOneShot(btnclicked);

                Application.Quit();
			}

                if (GUI.Button(new Rect((Screen.width - (Screen.width / 1.66f)) / 2f, Screen.height / 1.265f, Screen.width / 1.66f, Screen.height / 14.81f), "", skinMoreGames))
                {
                    audio.PlayOneShot(btnclicked);

                    AdBannerObserver.ShowPromo();
                }


            // Each toggle pair draws one button, picked by the saved value. Turning sound off
            // plays no click, turning it back on does, and a value other than 0 or 1 draws neither
            // button.
            if (PlayerPrefs.GetInt("mute") == 0)
            {

                if (GUI.Button(new Rect(Screen.width - (Screen.width / 7.5f), Screen.height - (Screen.height / 2f), Screen.width / 7.5f, Screen.height / 11.76f), "", soundOnSkin))
                {

                    PlayerPrefs.SetInt("mute", 1);

                }
            }
            else if (PlayerPrefs.GetInt("mute") == 1)
            {
                if (GUI.Button(new Rect(Screen.width - (Screen.width / 7.5f), Screen.height - (Screen.height / 2f), Screen.width / 7.5f, Screen.height / 11.76f), "", off))
                {
                    audio.PlayOneShot(btnclicked);
                    PlayerPrefs.SetInt("mute", 0);
                }
            }

            if (PlayerPrefs.GetInt("musicMute") == 0)
            {

                if (GUI.Button(new Rect(Screen.width - (Screen.width / 7.5f), Screen.height - (Screen.height / 2.453f), Screen.width / 7.5f, Screen.height / 11.76f), "", musicOn))
                {

                    PlayerPrefs.SetInt("musicMute", 1);

                }
            }
            else if (PlayerPrefs.GetInt("musicMute") == 1)
            {
                if (GUI.Button(new Rect(Screen.width - (Screen.width / 7.5f), Screen.height - (Screen.height / 2.453f), Screen.width / 7.5f, Screen.height / 11.76f), "", musicOff))
                {

                    PlayerPrefs.SetInt("musicMute", 0);
                }
            }


        }



        if (showLvl)
        {

            // Button side: four columns with 10-pixel gaps and margins fill the width, so a
            // 480-pixel screen gives (480 - 40) / 4 = 110, with columns at x 10, 130, 250 and 370.
            int k = (Screen.width- 40)/4;

            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "", menuSelect);
            // The scrolled content is 20.5 button sides tall, 2255 pixels in the 110 example, just
            // over the 2160 pixels the 18 rows reach.
            scrollViewVectoir = GUI.BeginScrollView(new Rect(0, 0, Screen.width + 15, Screen.height + 15), scrollViewVectoir, new Rect(0, 0, Screen.width, ((k * 20.5f))));



            int rows = 18;
            int cols = 4;
            int m = 0;

            int startWX = 10;
            int startWY = 10;
            int startWx = startWX;



            int dim = (Screen.width - 40) / 4;


            // 18 rows of 4 give 72 buttons; m counts them from 0, and button m loads level m + 1.
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Buttons up to index maxLevel are pressable, so maxLevel 3 unlocks levels 1
                    // to 4.
                    GUI.enabled = m <= maxLevel;


                    if (GUI.enabled)
                    {
                        // Levels below 10 get a leading zero, so level 7 reads 07.
                        if (m + 1 < 10)
                        {
                            if (GUI.Button(new Rect(startWx, startWY, dim, dim), "0" + (m + 1).ToString(), playOK) && startmoving == false)
                            {
                                audio.PlayOneShot(btnclicked);
                                menu = false;
                                load = true;



                                // lvlCurent is the key LevelLabel shows; the scene loaded is the
                                // one whose build index equals the level number.
                                PlayerPrefs.SetInt("lvlCurent", m + 1);
                                PlayerPrefs.SetInt("lives", 3);
                                Application.LoadLevel(m + 1);
                            }
                        }
                        else if (m + 1 > 9)
                        {

                            if (GUI.Button(new Rect(startWx, startWY, dim, dim), "" + (m + 1).ToString(), playOK) && startmoving == false)
                            {
                                audio.PlayOneShot(btnclicked);
                                menu = false;
                                load = true;

                                PlayerPrefs.SetInt("lvlCurent", m + 1);
                                PlayerPrefs.SetInt("lives", 3);

                                Application.LoadLevel(m + 1);
                            }
                        }


                    }
                    else
                    {
                        if (m + 1 < 10)
                        {
                            if (GUI.Button(new Rect(startWx, startWY, dim, dim), "0" + (m + 1).ToString(), playOff) && startmoving == false)
                            {
                                menu = false;
                                load = true;

                                PlayerPrefs.SetInt("lvlCurent", m + 1);
                                PlayerPrefs.SetInt("lives", 3);
                                Application.LoadLevel(m + 1);
                            }
                        }
                        else if (m + 1 > 9)
                        {

                            if (GUI.Button(new Rect(startWx, startWY, dim, dim), "" + (m + 1).ToString(), playOff) && startmoving == false)
                            {
                                menu = false;
                                load = true;

                                PlayerPrefs.SetInt("lvlCurent", m + 1);
                                PlayerPrefs.SetInt("lives", 3);

                                Application.LoadLevel(m + 1);
                            }
                        }



                    }




                    startWx += dim + 10;
                    m++;
                }



                startWx = startWX;
                startWY += dim + 10;
            }


            GUI.EndScrollView();

        }
    }



}

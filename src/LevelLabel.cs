/*
 * Picks a small or large font by screen density, then shows the saved current level number as the
 * label text.
 */
using UnityEngine;

public class LevelLabel : MonoBehaviour {
    public Font fontSmall, fontLarge;
	// Use this for initialization
	void Awake () {

        if (Screen.dpi <= 285)
        {
            guiText.font = fontSmall;
        }
        else {
            guiText.font = fontLarge;
        }
	}
	
	void Start () {

        guiText.text = " LVL : " + PlayerPrefs.GetInt("lvlCurent").ToString();
	}
}

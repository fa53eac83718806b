using UnityEngine;

public class LivesCounter : MonoBehaviour {

	void Start () {

        // Ball and powerup write the same text whenever the lives change.
        guiText.text = "LIVES: " + PlayerPrefs.GetInt("lives");
	}
}

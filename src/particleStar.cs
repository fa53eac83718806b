using UnityEngine;

public class particleStar : MonoBehaviour {

	public float rotation;
	public float timer;

	void Awake(){
		particleSystem.startSize = 1;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;
		// Once a second, rerolls rotation (integer Range excludes 80, so 0 to 79), emission rate
		// and size.
		if(timer >= 1.0f) {
			rotation = Random.Range(0, 80);
			particleSystem.startRotation = rotation;
			particleSystem.emissionRate = Random.Range(0.0f, 1.0f);
			particleSystem.startSize = Random.Range(1.5f, 2.0f);
			timer = 0.0f;
		}
	}
}

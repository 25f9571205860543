using UnityEngine;

public class fx : MonoBehaviour {               

	// Use this for initialization
	void Start () {
		// Plays the effect once at spawn only while music is on.
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().Play ();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

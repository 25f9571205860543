using UnityEngine;

public class ShowVideo : MonoBehaviour {

	private bool Shown;
	// Use this for initialization
	void Start () {

		// Requests a video only when ads are enabled.
		if (!AppController.NoAds) {
			AppController.ShowVideo = true;
		}
	}
	
	// Update is called once per frame
	void Update () {	
	}
}

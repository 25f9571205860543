using UnityEngine;

public class CBInterstitial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets the ShowCB flag only when ads are enabled.
		if (!AppController.NoAds) {
			AppController.ShowCB = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

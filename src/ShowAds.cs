using UnityEngine;

/// <summary>
/// Asks InterstAdmob to show an interstitial once this scene starts; the request stays pending
/// until one has loaded.
/// </summary>
public class ShowAds : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
		AppController.InterstitialShow = true;
	}
	
	// Update is called once per frame
	void Update () {

	}
}

/*
 * Keeps this object across scene loads and drives AdColony video ads through shared AppController
 * flags. Start sets CacheVideo, so the first Update configures AdColony. When ShowVideo is set and
 * the zone has a video ready, Update plays it, clears ShowVideo and sets CacheVideo again, so the
 * next frame configures once more.
 */
using UnityEngine;

public class AdColonyInstantita : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		
		AppController.CacheVideo  = true;
	}
	
	// Update is called once per frame
	void Update () {

		
		if (AppController.CacheVideo) {
			AdColony.Configure ("1.0.4", "YOUR_ADCOLONY_APP_ID", new string[]{"YOUR_ADCOLONY_ZONE_ID"} );
			AppController.CacheVideo = false;
						
		}
		
		
		if (AppController.ShowVideo && AdColony.IsVideoAvailable ("YOUR_ADCOLONY_ZONE_ID")) {
			Debug.Log (gameObject.name + " triggered playing a video ad.");
			AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID");
			AppController.CacheVideo = true;
			AppController.ShowVideo  = false;
		}

	}

}

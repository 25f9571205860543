using UnityEngine;

/// <summary>
/// The stored "True" flag from the no-ads purchase hides AdsObj and sets NoAds; the flag is checked
/// again every frame.
/// </summary>
public class AddsChecker : MonoBehaviour {

	public GameObject[] AdsObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Soomla.KeyValueStorage.GetValue ("MyGunShop") == "True") {
			for (int i = 0; i < AdsObj.Length; i++) {
				AdsObj[i].SetActive(false);
			}

			AppController.NoAds = true;
		} else {
			AppController.NoAds = false;
			for (int i = 0; i < AdsObj.Length; i++) {
				AdsObj[i].SetActive(true);
			}
		}
	}
}

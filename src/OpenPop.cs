/*
 * Swaps a panel with the objects behind it and triggers store purchases. When Type is 0, a single
 * new touch on this collider hides every object in parent and shows respective, and NoAdsBtn and
 * Close undo that swap. The coin methods call Soomla's StoreInventory.BuyItem with an ID from
 * StoreAssets and hide the object passed in, while ShowPop shows one.
 */
using UnityEngine;

public class OpenPop : MonoBehaviour {

	private bool detected;
	public GameObject respective;
	public GameObject[] parent;
	public int Type;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2 (wp.x,wp.y);
			if (Input.GetTouch (0).phase == TouchPhase.Began && !detected) {
				// OverlapPoint returns a single collider at the point, so the tap counts only when
				// that collider is this object's own.
				if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)){
						if (!detected) {
						if (Type == 0) {
							for (int i = 0; i < parent.Length; i++) {
								parent [i].SetActive (false);
							}
							respective.SetActive (true);
						}
					}
				}
			}


			if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
				if (detected) {
					detected = false;
				}
			}
		}

	}



	public void NoAdsBtn(){
		Soomla.Store.StoreInventory.BuyItem (Soomla.StoreAssets.My_Gun_Shop_No_Ads_ID);
		for (int i = 0; i < parent.Length; i++) {
			parent [i].SetActive (true);
		}
		respective.SetActive (false);
	}
	/// <summary>
	/// The respective parameter hides the field of the same name, so the object hidden here is the
	/// one the caller passes, not the inspector-assigned panel.
	/// </summary>
	public void Coins2000(GameObject respective){
		Soomla.Store.StoreInventory.BuyItem (Soomla.StoreAssets.My_Gun_Shop_Coin_2000_ID);
		respective.SetActive (false);
	}

	public void Coins5000(GameObject respective){
		Soomla.Store.StoreInventory.BuyItem (Soomla.StoreAssets.My_Gun_Shop_Coin_5000_ID);
		respective.SetActive (false);
	}

	public void Coins8000(GameObject respective){
		Soomla.Store.StoreInventory.BuyItem (Soomla.StoreAssets.My_Gun_Shop_Coin_8000_ID);
		respective.SetActive (false);
	}

	public void Coins15000(GameObject respective){
		Soomla.Store.StoreInventory.BuyItem (Soomla.StoreAssets.My_Gun_Shop_Coin_15000_ID);
		respective.SetActive (false);
	}

	public void Close(){
		for (int i = 0; i < parent.Length; i++) {
			parent [i].SetActive (true);
		}
		respective.SetActive(false);
	}

	public void ShowPop(GameObject respective){
		respective.SetActive (true);
	}
}

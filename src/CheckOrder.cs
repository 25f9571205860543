/*
 * Result screen. It shows the current customer, waits 1.5 s, then compares the random FlavorID
 * from FlavorSelect with the flavor the player picked. It shows the right or wrong order panel to
 * match. One second after the check, it resets the shared loop flags and loads scene 2.
 */
using UnityEngine;

public class CheckOrder : MonoBehaviour {
	public GameObject[] Customers;
	public GameObject WrongOrder;
	public GameObject RightOrder;
	bool StartTimer = true;
	float TimetoChange = 1.5f;
	float curTime;
	bool ShopTimer = false;
	float TimetoGoShop = 1;
	float ShopCurTime;
	// Use this for initialization
	void Start () {
		Customers [AppController.CustomerId].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		if (StartTimer) {

			// Time builds up from Time.deltaTime in seconds. Check runs on the first frame after
			// 1.5 s, and only once, because StartTimer is then cleared.
			if (curTime > TimetoChange) {
				Check();
				StartTimer = false;
				curTime = 0;
			} else {
				curTime += 1 * Time.deltaTime;
			}

		}

		if (ShopTimer) {
			
			if (ShopCurTime > TimetoGoShop) {
				AppController.MiniTimer  = false;
				AppController.PopActive = false;
				AppController.StartTimer  = false;
				AppController.LoopStart = true;
				AppController.Slide = false;
				Application.LoadLevel (2);
				ShopCurTime = 0;
				ShopTimer = false;
			} else {
				ShopCurTime += 1 * Time.deltaTime;
			}
			
		}


	}

	void Check(){
		if (AppController.FlavorID == AppController.SelectedFlavorIndex) {
			RightOrder.SetActive(true);
		} else {
			WrongOrder.SetActive(true);
			// On a wrong order, the current coin total is written to PlayerPrefs.
			PlayerPrefs.SetInt("Coins",AppController.Coins);
		}
			
		// This starts the one-second wait before the return to scene 2.
		ShopTimer = true;

	}
}

/*
 * Buttons in the locked-flavor popup, told apart by btnType. 0 closes the popup and restarts the
 * timer. 1 loads scene 5 or 6 at even odds. 2 pays 20 coins to unlock the flavor that CakeSelect
 * stored in SelectedFlavorIndex. Buttons 0 and 2 hide both popup parents, bring back MainPop and
 * clear PopActive, so the flavor buttons respond again.
 */
using UnityEngine;

public class PopUpScript : MonoBehaviour {

	public int btnType;
	private bool detected;
	private Vector2 touchPos;
	public GameObject Parent1;
	public GameObject Parent2;
	public GameObject MainPop;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The pay button hides whenever it is shown to a player with fewer than 20 coins, so Coins
		// cannot go below zero through it.
		if (btnType == 2 && AppController.Coins < 20) {
			gameObject.SetActive(false);
		}

		if (Input.touchCount == 1) {
			
			Vector3 tPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			touchPos = new Vector2 (tPos.x, tPos.y);
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				if (!detected) {
					if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)) {
						if (AppController.isMusic) {
							AppController.ClickSound ();
						}
						if(btnType == 0){
							AppController.StartTimer  = true;
							AppController.PopActive = false;
							Parent1.SetActive(false);
							Parent2.SetActive(false);
							MainPop.SetActive(true);
						}else if(btnType == 1){
							// A single draw splits the two scenes at 50% each.
							if (Random.value < 0.5f) {
							
								Parent1.SetActive (false);
								Parent2.SetActive (false);
								Application.LoadLevel (5);
							
							} else {
								
								Parent1.SetActive (false);
								Parent2.SetActive (false);
								Application.LoadLevel (6);
							}
						}else if(btnType == 2){
							MainPop.SetActive(true);
							AppController.PopActive = false;
							Parent1.SetActive(false);
							Parent2.SetActive(false);
							// For example, 35 coins become 15, and the new total is saved at once.
							AppController.Coins -= 20;
							PlayerPrefs.SetInt("Coins",AppController.Coins);
							// Writes "b" under the flavor index as a string. This is the key
							// CakeSelect reads to drop the lock.
							PlayerPrefs.SetString(AppController.SelectedFlavorIndex.ToString(),"b");
						}

						detected = true;
					}
				}
			}
			
			// Releasing the touch re-arms the button.
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if(detected) { detected = false; }
			}
		}
	}
}

/*
 * Flavor button. It opens its game scene, or opens the unlock popup if the flavor is locked. A
 * flavor counts as unlocked when PlayerPrefs holds "b" under btnType as a string. Start reads this
 * once, and Update checks it again so the lock clears right after PopUpScript's pay button writes
 * it. Touches are ignored while AppController.PopActive is set.
 */
using UnityEngine;

public class CakeSelect : MonoBehaviour {

	public int lvlNumber;
	public int btnType;
	private bool detected;
	private Vector2 touchPos;
	public GameObject MiniGamePop;
	public GameObject CoinsPop;
	public bool isLocked;
	public GameObject Locked;
	public GameObject MainPop;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetString (btnType.ToString ()) == "b") {
			Locked.SetActive (false);
			isLocked = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Only the button whose btnType equals SelectedFlavorIndex can unlock here. For example,
		// after flavor 3 is bought, only button 3 hides its Locked overlay.
		if (isLocked && PlayerPrefs.GetString (AppController.SelectedFlavorIndex.ToString ()) == "b" && AppController.SelectedFlavorIndex == btnType) {
			Debug.Log (AppController.SelectedFlavorIndex.ToString ());
			Locked.SetActive (false);
			isLocked = false;
		}

		if (Input.touchCount == 1) {

			Vector3 tPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			touchPos = new Vector2 (tPos.x, tPos.y);

			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				if (!detected) {
					if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)) {
						// PopActive stops every flavor button from reacting while a popup is open.
						if (!AppController.PopActive) {
							if (AppController.isMusic) {
								AppController.ClickSound ();
							}
						
							if (!isLocked) {
								AppController.SelectedFlavorIndex = btnType;
								Application.LoadLevel(lvlNumber);
							} else {
								AppController.SelectedFlavorIndex = btnType;
								AppController.PopActive = true;
								MiniGamePop.SetActive (true);
								CoinsPop.SetActive (true);
								MainPop.SetActive (false);
							}
							// StartTimer is cleared in both branches.
							AppController.StartTimer = false;
							detected = true;
						}
					}
				}
			}

			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				// Releasing the touch re-arms the button for the next press.
				if(detected) { detected = false; }
			}
		}
	}
}

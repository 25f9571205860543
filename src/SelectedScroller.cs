/*
 * Choice buttons. Each one sets AppController.Money and shows only its matching entry of four
 * Scrollers objects. Money is the amount CoinAnim later adds to Coins.
 */
using UnityEngine;

public class SelectedScroller : MonoBehaviour {
	public int BtnType;
	private bool detected;
	private Vector2 touchPos;
	public GameObject[] Scrollers;

	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount == 1) {
			
			Vector3 tPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			touchPos = new Vector2 (tPos.x, tPos.y);
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				if (!detected) {
					// A hit needs exactly one touch, in its Began phase, on this object's own
					// collider.
					if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)) {
						if (AppController.isMusic) {
							AppController.ClickSound ();
						}
						
						// BtnType 0 to 3 gives Money 4, 1, 5 and 2. Scrollers needs at least four
						// entries. Any other BtnType changes nothing, but it still marks the touch
						// as detected.
						if(BtnType == 0){
							AppController.Money = 4;
							Scrollers[0].SetActive(true);
							Scrollers[1].SetActive(false);
							Scrollers[2].SetActive(false);
							Scrollers[3].SetActive(false);
							
						}else if(BtnType == 1){
							AppController.Money = 1;
							Scrollers[0].SetActive(false);
							Scrollers[1].SetActive(true);
							Scrollers[2].SetActive(false);
							Scrollers[3].SetActive(false);
						} else if(BtnType == 2){
							AppController.Money = 5;
							Scrollers[0].SetActive(false);
							Scrollers[1].SetActive(false);
							Scrollers[2].SetActive(true);
							Scrollers[3].SetActive(false);
						}else if(BtnType == 3){
							AppController.Money = 2;
							Scrollers[0].SetActive(false);
							Scrollers[1].SetActive(false);
							Scrollers[2].SetActive(false);
							Scrollers[3].SetActive(true);
						}
						
						// detected stays set until the touch ends or is cancelled, so one press
						// acts once.
						detected = true;
					}
				}
			}
		
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if(detected) { detected = false; }
			}
		}
	}
}

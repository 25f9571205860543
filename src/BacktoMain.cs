/*
 * Back button for touch screens. When a single touch begins on this object's 2D collider, it plays
 * the click sound if music is on. It then resets the shared mini-game, popup, timer and slide
 * flags and loads scene index 2. It also sets LoopStart, the flag CustomerSelect reads to pick a
 * new random customer.
 */
using UnityEngine;

public class BacktoMain : MonoBehaviour {

	public int lvlNumber;
	private bool detected;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1) {
			
			Vector3 tPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			Vector2 touchPos = new Vector2 (tPos.x, tPos.y);
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				if (!detected) {
					// The hit counts only when the collider found at the touch point is this
					// object's own.
					if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)) {
						if (AppController.isMusic) {
							AppController.ClickSound ();
						}
						AppController.MiniTimer  = false;
						AppController.PopActive = false;
						AppController.StartTimer  = false;
						AppController.LoopStart = true;
						AppController.Slide = false;
						Application.LoadLevel (2);
						// detected blocks repeat presses from the same touch. It is cleared below
						// once that touch ends or is cancelled.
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

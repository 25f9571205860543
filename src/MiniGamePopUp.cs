/*
 * Acts as a tap button. A single new touch over this object's collider plays the click sound when
 * music is on, then either reloads the current scene (btnType 0) or sets AppController's loop,
 * timer and popup flags and loads scene 2 (btnType 1).
 */
using UnityEngine;

public class MiniGamePopUp : MonoBehaviour {
	public int btnType;
	private bool detected;
	private Vector2 touchPos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
			touchPos = new Vector2 (wp.x,wp.y);
			if (Input.GetTouch (0).phase == TouchPhase.Began && !detected) {
				if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)){
					if (AppController.isMusic) {
						AppController.ClickSound ();
					}
					if (btnType == 0) {
						Application.LoadLevel (Application.loadedLevel);
					}else if (btnType == 1) {
							AppController.LoopStart = true;
							AppController.StartTimer = true;
							AppController.PopActive = false;
						Application.LoadLevel (2);
					}
					// detected blocks repeat presses until the touch ends or is cancelled.
					detected = true;
				}
			}
			if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
				if (detected) {
						detected = false;
				}
			}
		}
	}
}

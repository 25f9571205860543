/*
 * Turns a tapped target sprite into a hit. A single new touch on its collider plays its sound when
 * music is on, swaps in changeSprite, disables the collider and changes the shared
 * TimeScore.Score. Type 1 targets also hide themselves after about a second, restoring their
 * sprite and collider first.
 */
using UnityEngine;

public class TouchBallon : MonoBehaviour {
	public int BtnType;
	private bool detected;
	private Vector2 touchPos;
	private SpriteRenderer spriteRenderer;
	private Sprite defaultSprite;
	public Sprite changeSprite;
	public int Type;
	private float curTime;
	private float TimetoChange = 1.0f;

	void Awake(){
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}

	// Use this for initialization
	void Start () {
		// The sprite assigned in the editor is kept here so the Type 1 reset can restore it after
		// a hit.
		defaultSprite = spriteRenderer.sprite;
		spriteRenderer.sprite = defaultSprite;
	}
	
	// Update is called once per frame
	void Update () {
		// Type 1 targets are reused by the spawner, so hiding restores the default sprite and
		// the collider.
		if (Type == 1) {
			if (curTime > TimetoChange) {
				spriteRenderer.sprite = defaultSprite;
				GetComponent<Collider2D>().enabled = true;
				gameObject.SetActive (false);
				curTime = 0;
			}else{
				curTime += 1.0f * Time.deltaTime;
			}

		}
		if (Input.touchCount == 1) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
			touchPos = new Vector2 (wp.x,wp.y);
			if (Input.GetTouch (0).phase == TouchPhase.Began && !detected) {
				if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)){
						// BtnType 0 adds a point for both types, and BtnType 1 on a Type 0 target
						// takes one away. A BtnType 1 target of Type 1 only sets detected.
						if (BtnType == 0 && Type == 1) {
								if (AppController.isMusic) {
									GetComponent<AudioSource> ().Play ();
								}
								spriteRenderer.sprite = changeSprite;
								// The collider is disabled so the target scores only once while it is shown.
								GetComponent<Collider2D>().enabled = false;
								TimeScore.Score += 1;
						} 
						if (BtnType == 0 && Type == 0) {
							if (AppController.isMusic) {
								GetComponent<AudioSource> ().Play ();
							}
							spriteRenderer.sprite = changeSprite;
							GetComponent<Collider2D>().enabled = false;
							TimeScore.Score += 1;
						} else if (BtnType == 1 && Type == 0) {
							if (AppController.isMusic) {
								GetComponent<AudioSource> ().Play ();
							}
							TimeScore.Score -= 1;
							GetComponent<Collider2D>().enabled = false;
							spriteRenderer.sprite = changeSprite;
						} 

					// detected stays set until the touch ends or is cancelled, so each touch is
					// handled only once.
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

/*
 * Text display. Type 2 shows the coin total. Every other Type shows a countdown from
 * AppController.timer, and Type 1 also resets it to 30 s in Start. When the whole seconds reach 0,
 * the countdown sets the loop flags and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour {

	public int Type;
	// Use this for initialization
	void Start () {
		if (Type == 1) {
			AppController.timer = 30;
			AppController.seconds = 30;
			AppController.mins = 0;
		}

	}
	
	// Update is called once per frame
	void Update () {

		if (Type == 2) {
			Text text = GetComponent<Text> ();
			text.text = AppController.Coins.ToString();
		} else {
			AppController.timer -= Time.deltaTime;
			// The cast truncates, so 29.9 shows as 29, and seconds becomes 0 once timer falls
			// below 1.
			AppController.seconds = ((int)AppController.timer % 60);
			if (AppController.seconds == 0) {
				AppController.LoopStart = true;
				AppController.StartTimer = true;
				AppController.PopActive = false;
				Application.LoadLevel (2);
			}
			Text text = GetComponent<Text> ();
			// Seconds are not zero-padded, so 5 s left shows as "0:5".
			text.text = AppController.mins.ToString () + ":" + AppController.seconds.ToString ();
		}
		
	}
}

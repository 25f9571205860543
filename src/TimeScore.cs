/*
 * Tracks the shared static Score. When Score reaches 25, it saves the coins, stores "b" under the
 * selected flavor index in PlayerPrefs and loads scene 3. A Type 2 instance only prints the score;
 * other instances count down while AppController.MiniTimer is set and show TryAgainPop if time
 * runs out first.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeScore : MonoBehaviour {
	public int Type;
	private float timer;
	private int seconds ;
	private int mins ;
	public static int Score;
	public GameObject TryAgainPop;
	public GameObject Controller;


	// Use this for initialization
	void Start () {
		if (Type == 1) {
			timer = 30.0f;
			seconds = 0;
			mins = 0;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Score == 25) {
				PlayerPrefs.SetInt ("Coins", AppController.Coins);
				PlayerPrefs.SetString (AppController.SelectedFlavorIndex.ToString (), "b");
				AppController.PopActive = false;
				Controller.SetActive (false);
				AppController.MiniTimer = false;
				Score = 0;
				Application.LoadLevel (3);
		}
		if (Type == 2) {
			Text txt = GetComponent<Text> ();
			txt.text = Score.ToString ();
		} else {
			if (AppController.MiniTimer) {
				timer -= Time.deltaTime;
				// Starting from 30, a timer of 12.7 gives seconds = 12 and the text "0:12". mins
				// stays 0 and digits are not padded, and seconds reaches 0 once timer drops below
				// 1.
				seconds = (int)timer % 60;
				if (seconds == 0) {
						if (Score == 25) {
								PlayerPrefs.SetInt ("Coins", AppController.Coins);
								PlayerPrefs.SetString (AppController.SelectedFlavorIndex.ToString (), "b");
							Controller.SetActive (false);
								AppController.MiniTimer = false;
								Score = 0;
								Application.LoadLevel (3);
						} else {
							Score = 0;
							Controller.SetActive (false);
							TryAgainPop.SetActive (true);
							AppController.MiniTimer = false;
						}
				}
				Text txt = GetComponent <Text> ();
				txt.text = mins.ToString () + ":" + seconds.ToString ();
			}
		}
	
	}
}

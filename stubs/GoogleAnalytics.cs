// Stand-in for the Google Analytics plugin: the instance kept across levels prints each screen that
// is logged; nothing is sent.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void LogScreen (string title) {
		Debug.Log ("Analytics: screen " + title);
	}
}

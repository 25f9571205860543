using UnityEngine;

public class GAScreenLog : MonoBehaviour {

	public string screenName;
	// Use this for initialization
	void Start () {
		// Screen views are logged only when an analytics instance exists.
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(screenName);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

/// <summary>
/// Countdown before play: after 3 seconds it starts the mini-game timer, shows Play and hides
/// itself.
/// </summary>
public class Wait : MonoBehaviour {
	public GameObject Play;
	private float curTime;
	private float TimetoChange = 3.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (curTime > TimetoChange) {
			AppController.MiniTimer = true;
			Play.SetActive (true);
			gameObject.SetActive (false);
			curTime = 0;
		}else{
			curTime += 1.0f * Time.deltaTime;
		}
	}
}

using UnityEngine;

/// <summary>
/// Entering this scene destroys the persistent music object and clears the flag so music can start
/// again.
/// </summary>
public class StopGamePlay : MonoBehaviour {


	// Use this for initialization
	void Awake () {

		// Found by name; the music object must be named GamePlayM.
		GameObject GamePlay = GameObject.Find ("GamePlayM");
		if(GamePlay)
		{
			GamePlaySound.AudioBegin = false;
			Destroy (GamePlay);
		}

	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

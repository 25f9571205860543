/*
 * Starts this object's AudioSource only when AppController.isMusic is set, but always stops it.
 */
using UnityEngine;

public class AnimSound : MonoBehaviour {

	private void StartSound(){
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().Play ();
		}
	}
	private void StopSound(){
		GetComponent<AudioSource> ().Stop ();
	}
}

/*
 * Starts one looping track that outlives scene loads. The static AudioBegin flag keeps later
 * instances from adding another source, and StopSound and PlaySound mute and restore it by volume,
 * so the track keeps running while silent.
 */
using UnityEngine;

public class GamePlaySound : MonoBehaviour {
	public static bool AudioBegin;
	public AudioClip SoundClip;
	static AudioSource SoundSource;



	void Awake() {
		if (AppController.isSound) {
			if (!AudioBegin) {
				DontDestroyOnLoad (gameObject);
				SoundSource = gameObject.AddComponent<AudioSource> ();


				SoundSource.loop = true;
				SoundSource.clip = SoundClip;
				SoundSource.volume = 0.7f;




				SoundSource.Play ();
				AudioBegin = true;



						
			}
		}
	
	}


	public static void StopSound(){
		SoundSource.volume = 0;
	}
	public static void PlaySound(){
		SoundSource.volume = 0.7f;
	}

}

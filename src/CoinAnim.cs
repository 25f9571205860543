/*
 * AnimEnd adds AppController.Money to the shared coin total and saves it to PlayerPrefs. It plays
 * the coin sound when music is on.
 */
using UnityEngine;

public class CoinAnim : MonoBehaviour {

	void AnimEnd(){
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().Play ();
		}
		AppController.Coins += AppController.Money;
		PlayerPrefs.SetInt ("Coins",  AppController.Coins);

	}

}

/*
 * AnimEnd turns on the assigned TaughtBubble object.
 */
using UnityEngine;

public class CustomerAnimEnd : MonoBehaviour {

	public GameObject TaughtBubble;
	void AnimEnd(){
		TaughtBubble.SetActive (true);

	}
	
}

/*
 * At the start of a new loop (AppController.LoopStart), it picks one of five customers at random
 * and activates it. It stores the index in AppController.CustomerId, which ActivateSelected and
 * CheckOrder use later. Clearing LoopStart makes this happen once per loop.
 */
using UnityEngine;

public class CustomerSelect : MonoBehaviour {
	public GameObject[] Customers;
	// Use this for initialization
	void Start () {
		if (AppController.LoopStart) {
			CustomerRandom ();
			AppController.LoopStart = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void CustomerRandom(){
		// Each test draws a new Random.value, so the chances for customers 0 to 4 are 0.2, 0.32,
		// 0.288, 0.1536 and 0.0384.
		if (Random.value < 0.2f) {
			Customers [0].SetActive (true);
			AppController.CustomerId = 0;
		} else if (Random.value < 0.4f) {
			Customers [1].SetActive (true);
			AppController.CustomerId = 1;
		} else if (Random.value < 0.6f) {
			Customers [2].SetActive (true);
			AppController.CustomerId = 2;
		} else if (Random.value < 0.8f) {
			Customers [3].SetActive (true);
			AppController.CustomerId = 3;
		} else {
			Customers [4].SetActive (true);
			AppController.CustomerId = 4;
		}
	}
}

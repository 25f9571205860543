/*
 * Each frame, turns on the customer object at index AppController.CustomerId.
 */
using UnityEngine;

public class ActivateSelected : MonoBehaviour {
	public GameObject[] Customers;
	
	void Start () {
	
	}
	
	void Update () {
		Customers [AppController.CustomerId].SetActive (true);
	}
}

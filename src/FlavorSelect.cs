/*
 * Picks the flavor to order. Start activates one random entry of flavors and stores its index in
 * AppController.FlavorID, which CheckOrder later compares with the player's pick. One second
 * later, the next button appears.
 */
using UnityEngine;

public class FlavorSelect : MonoBehaviour {

	public GameObject[] flavors;
	bool StartTimer = false;
	float TimetoChange = 1;
	float curTime;
	int Rnum;
	public GameObject btnNext;
	// Use this for initialization
	void Start () {
		FlavorRandom();
	}
	
	// Update is called once per frame
	void Update () {
		if (StartTimer) {
			
			if (curTime > TimetoChange) {
				btnNext.SetActive(true);
				StartTimer = false;
				curTime = 0;
			} else {
				curTime += 1 * Time.deltaTime;
			}
			
		}
	}
	
	void FlavorRandom(){
		// With int arguments, Random.Range leaves out the upper bound, so Rnum runs from 0 to
		// Length - 1.
		Rnum = Random.Range (0, flavors.Length);
		flavors [Rnum].SetActive (true);
		AppController.FlavorID = Rnum;
		StartTimer = true;
	}
}

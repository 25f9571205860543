/*
 * Every second, either switches on a random entry of Objects (Type 1) or clones a weighted-random
 * entry at a random x on the row y = -4 (Type 2). Select runs once in Start and then each time
 * curTime passes TimetoChange.
 */
using UnityEngine;

public class Instantiate : MonoBehaviour {
	public GameObject[] Objects;
	private float curTime;
	private float TimetoChange = 1.0f;
	private int Rnum;
	private float xPos;
	private Vector3 pos;
	public int Type;

	// Use this for initialization
	void Start () {
		Select ();
	}
	
	// Update is called once per frame
	void Update () {
		if (curTime > TimetoChange) {
			Select ();
			curTime = 0;
		} else {
			curTime += 1.0f * Time.deltaTime;
		}
		 
	}

	private void Select(){
		if (Type == 1) {
			Rnum = Random.Range (0, Objects.Length);
			Objects [Rnum].SetActive (true);
		}else if(Type == 2){
			GetPosition ();
			pos.y = -4f;
			GetNum ();
			Instantiate (Objects [Rnum], pos,Quaternion.identity);
		}
	}
	private void GetPosition(){
		// The int overload excludes the upper bound, so xPos is a whole number from -4 to 3.
		xPos = Random.Range (-4,4);
		pos.x = xPos;
	}

	private void GetNum(){
		
		// Each test draws a new Random.value, so index 0 comes out 15% of the time and a later
		// index needs every earlier draw to miss; Objects must hold at least ten entries.
		if (Random.value < 0.15f) {
			Rnum = 0;
		}else if(Random.value < 0.3f){
			Rnum = 1;
		}else if(Random.value < 0.45f){
			Rnum = 2;
		}else if(Random.value < 0.6f){
			Rnum = 3;
		}else if(Random.value < 0.75f){
			Rnum = 4;
		}else if(Random.value < 0.8f){
			Rnum = 5;
		}else if(Random.value < 0.85f){
			Rnum = 6;
		}else if(Random.value < 0.9f){
			Rnum = 7;
		}else if(Random.value < 0.95f){
			Rnum = 8;
		}else{
			Rnum = 9;
		}
	}
}

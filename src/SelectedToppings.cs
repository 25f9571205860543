/*
 * Marks pieces as selected for each topping saved as "B" under "SelectedTop" plus its index. It
 * fills the pieces in order and stops after four.
 */
using UnityEngine;

public class SelectedToppings : MonoBehaviour {
	public GameObject[] TopTypePiece;
	public GameObject TopTypePieceParent;
	void Start () {

		int TopPos = 0;
		for (int i = 0; i < TopTypePiece.Length; i++) {
			
			if(PlayerPrefs.GetString("SelectedTop"+ i.ToString()) == "B")
			{
				// TopPos, not i, indexes the pieces. For example, saved toppings 1 and 3 mark
				// pieces 0 and 1.
				TopTypePiece[TopPos].GetComponent<AddOn>().Selected =1;
				TopPos++;
			}


			// At most four pieces are marked, however many toppings are saved.
			if(TopPos >= 4)
			{
				break;
			}
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}

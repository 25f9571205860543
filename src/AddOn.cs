using UnityEngine;

/// <summary>
/// Topping piece; SelectedToppings sets Selected to 1 on the pieces of the chosen toppings.
/// </summary>
public class AddOn : MonoBehaviour {
	public int Selected;
}

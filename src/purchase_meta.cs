using UnityEngine;

// On each buy button: how many items its pack holds and what it costs in coins.
public class purchase_meta : MonoBehaviour {

	public int number_of_items;
	public int price;
}

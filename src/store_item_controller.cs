using UnityEngine;

// The gameplay's own item counts, so that what was bought in the store can be used in play.
public class store_item_controller : MonoBehaviour {

	public int medic_pack_count;
	public int air_strike_count;
	public int grenade_count;
	public int rocket_count;

	// Re-reads the counts that the store saved.
	public void calculate_variable_values(){
		medic_pack_count = PlayerPrefs.GetInt("medic_pack_count");
		air_strike_count = PlayerPrefs.GetInt("air_strike_count");
		grenade_count = PlayerPrefs.GetInt("grenade_count");
		rocket_count = PlayerPrefs.GetInt("rocket_count");
	}
}

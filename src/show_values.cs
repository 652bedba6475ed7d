using UnityEngine;
using UnityEngine.UI;

// A label that shows the int saved in PlayerPrefs under its key.
public class show_values : MonoBehaviour {

	public string prefs_key;

	public void show(){
		gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt(prefs_key).ToString();
	}
}

using UnityEngine;

// On the main camera: the buttons' click sound.
public class click_sound : MonoBehaviour {

	public void Click(){
		gameObject.GetComponent<AudioSource>().Play();
	}
}

using UnityEngine;
using UnityEngine.Advertisements;

// On the object tagged "ingamegui": the in-game GUI.
public class ingame_gui : MonoBehaviour {

	public void Hide_Banner(){
		Advertisement.Banner.Hide();
	}
}

// The start: does Unity's part for one store scene. It loads the scene, opens the store as the menu's
// store button would, then takes each input line, "<object> <method> [<object name or number>]", as a click.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main(string[] args){
		PlayerPrefs.SetInt("total_coins", int.Parse(args[0]));
		load_scene(args.Length > 1 && args[1] == "gameplay");
		for(string line = ""; line != null; line = Console.ReadLine()){
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length > 1){
				find(words[0]).SendMessage(words[1], words.Length < 3 ? null : int.TryParse(words[2], out int no) ? no : find(words[2]));
			}
			Console.WriteLine("shown: " + string.Join(", ", GameObject.scene.Where(obj => obj.activeSelf)
				.Select(obj => (obj.name + " " + obj.GetComponent<Text>()?.text).Trim())) + "\ntime scale: " + Time.timeScale);
		}
	}

	public static GameObject find(string name) => GameObject.scene.Find(obj => obj.name == name);

	// Drops the last scene's objects, builds the store scene and opens the store.
	public static store_selection load_scene(bool gameplay){
		GameObject.scene.Clear();
		GameObject camera = make("camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<click_sound>();
		label("coins", "total_coins");
		label("medic_packs", "medic_pack_count");
		label("air_strikes", "air_strike_count");
		label("grenades", "grenade_count");
		button("medic_button", 3, 100);
		button("air_strike_button", 2, 150);
		button("grenade_button", 5, 200);
		make("menu").SetActive(false);
		if(gameplay){
			make("player", "Player");
			make("store_item_controller").AddComponent<store_item_controller>();
			make("ingamegui", "ingamegui").AddComponent<ingame_gui>();
		}
		store_selection store = panel("store");
		store.nec_panel = panel("nec_panel").gameObject;
		store.Medic_Panel = make("medic_panel");
		store.AirStrike_Panel = make("air_strike_panel");
		store.gameObject.SetActive(true);
		return store;
	}

	static GameObject make(string name, string tag = "Untagged") => new GameObject(name){ tag = tag };

	static void label(string name, string prefs_key){
		GameObject obj = make(name);
		obj.AddComponent<Text>();
		obj.AddComponent<show_values>().prefs_key = prefs_key;
	}

	static void button(string name, int number_of_items, int price){
		purchase_meta meta = make(name).AddComponent<purchase_meta>();
		meta.number_of_items = number_of_items;
		meta.price = price;
	}

	// A hidden panel with a store_selection and two item panels of its own.
	static store_selection panel(string name){
		GameObject obj = make(name);
		obj.SetActive(false);
		store_selection script = obj.AddComponent<store_selection>();
		script.store_item_panel = new[]{ make(name + "_item_0"), make(name + "_item_1") };
		return script;
	}
}

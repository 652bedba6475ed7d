/*
 * Tests the store panel's script, store_selection, by building the scene with Program.load_scene
 * and calling its methods directly or through SendMessage, as a click would. Each test then checks
 * which objects are active, label texts, PlayerPrefs values and Time.timeScale. load_scene clears
 * the object list, but PlayerPrefs is a static dictionary that keeps its values between tests, so
 * each test sets the keys it checks before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class store_selection_tests {

	/// <summary>
	/// Program.find gives null for an unknown name, so a mistyped name fails with a null reference
	/// rather than an assert.
	/// </summary>
	static string label(string name) => Program.find(name).GetComponent<Text>().text;

	static bool shown(string name) => Program.find(name).activeSelf;

	[Fact]
	public void opening_in_play_stops_time_and_loads_the_counts(){
		PlayerPrefs.SetInt("medic_pack_count", 2);
		Program.load_scene(true);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, Program.find("store_item_controller").GetComponent<store_item_controller>().medic_pack_count);
		Assert.Equal("2", label("medic_packs"));
		// panel() names the item panels after their panel, so these two belong to the store; the
		// not-enough-coins panel has its own.
		Assert.False(shown("store_item_0"));
		Assert.True(shown("store_item_1"));
	}

	[Theory]
	[InlineData("buy_medic_pack", "medic_button", "medic_pack_count")]
	[InlineData("buy_air_strike_pack", "air_strike_button", "air_strike_count")]
	[InlineData("buy_grenade_pack", "grenade_button", "grenade_count")]
	public void buying_pays_and_saves_the_pack(string method, string button, string prefs_key){
		PlayerPrefs.SetInt("total_coins", 500);
		PlayerPrefs.SetInt(prefs_key, 1);
		Program.load_scene(false);
		purchase_meta meta = Program.find(button).GetComponent<purchase_meta>();
		Program.find("store").SendMessage(method, Program.find(button));
		// For the medic button, 1 saved pack plus 3 items gives 4, and the 100 price takes the
		// coins from 500 to 400.
		Assert.Equal(1 + meta.number_of_items, PlayerPrefs.GetInt(prefs_key));
		Assert.Equal((500 - meta.price).ToString(), label("coins"));
	}

	[Fact]
	public void too_few_coins_opens_the_not_enough_coins_panel_which_goes_back(){
		PlayerPrefs.SetInt("total_coins", 10);
		// A grenade pack costs 200 coins, more than the 10 saved, so the total must stay 10.
		Program.load_scene(false).buy_grenade_pack(Program.find("grenade_button"));
		Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
		Assert.False(shown("store"));
		Assert.True(shown("nec_panel"));
		Program.find("nec_panel").SendMessage("back_pressed");
		Assert.True(shown("store"));
	}

	[Fact]
	public void back_in_play_hides_the_store_and_runs_time(){
		Program.load_scene(true).back_pressed();
		Assert.False(shown("store"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void back_from_the_menu_goes_to_the_previous_panel_once_set(){
		// Until set_prev_panel is called, back_pressed outside play leaves the store shown.
		store_selection store = Program.load_scene(false);
		store.back_pressed();
		Assert.True(shown("store"));
		store.set_prev_panel(Program.find("menu"));
		store.back_pressed();
		Assert.False(shown("store"));
		Assert.True(shown("menu"));
	}

	[Fact]
	public void tabs_show_only_the_chosen_panel(){
		store_selection store = Program.load_scene(false);
		store.button_item_clicked(0);
		Assert.False(shown("store_item_1"));
		Assert.True(shown("store_item_0"));
		store.Power_Air_Strike_Pressed(Program.find("air_strike_panel"));
		Assert.False(shown("medic_panel"));
		Assert.True(shown("air_strike_panel"));
	}

	[Fact]
	public void plain_hides_and_shows(){
		store_selection store = Program.load_scene(false);
		store.back_simple();
		Assert.False(shown("store"));
		store.gameObject.SetActive(true);
		store.header_off();
		Assert.False(shown("store"));
		store.gameObject.SetActive(true);
		store.prev_panel_store(Program.find("menu"));
		Assert.False(shown("store"));
		store.gameObject.SetActive(true);
		store.back_pressed();
		Assert.True(shown("menu"));
		store.open_nec_panel();
		Assert.True(shown("nec_panel"));
	}
}

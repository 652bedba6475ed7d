/*
 * Runs a store panel that spends coins saved in PlayerPrefs on medic, air strike and grenade
 * packs, and switches which item panel is visible. If a Player-tagged object exists at Start, the
 * store counts as opened during play and pauses time while enabled; disabling it always sets the
 * time scale back to 1. Each purchase reads its price and item count from the clicked object's
 * purchase_meta, saves the new coin and pack totals, then refreshes every show_values component.
 * If coins fall short, it opens nec_panel, passes itself over and hides.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class store_selection : MonoBehaviour {


	public GameObject nec_panel;
	public GameObject[] store_item_panel;

	/// <summary>
	/// Set only in Start, so it stays false until the first Start has run.
	/// </summary>
	private bool is_game_play = false;
	private int total_coins;
	private int total_medi_pack = 0;
	private int total_air_strike_pack = 0;
	private int total_grenade_pack = 0;
	private int total_rocket_pack = 0;
	
	private GameObject prev_panel;
	private GameObject prev_panel_1;
	private int panel_to_activate;

    public GameObject Medic_Panel;
    public GameObject AirStrike_Panel;

    // Use this for initialization
    void Start () {

		if(GameObject.FindGameObjectWithTag("Player") != null){
			is_game_play = true;
		}

		get_count_of_items();

		if(is_game_play){
			Time.timeScale = 0;
		}
		
		button_item_clicked(1);
	}
	

	void OnEnable () {
		// On the first activation Unity calls OnEnable before Start, so this is still false then
		// and Start does the pausing instead.
		if(is_game_play){
			Time.timeScale = 0;
		}
		get_count_of_items();
	}

	/// <summary>
	/// Also runs when a purchase falls back to nec_panel, so time resumes then too.
	/// </summary>
	void OnDisable(){
		Time.timeScale = 1;
	}

	public void buy_medic_pack(GameObject obj_clicked){
		
		total_coins = PlayerPrefs.GetInt("total_coins");
		
		//get no of items and price
		purchase_meta meta = obj_clicked.GetComponent<purchase_meta>();
		int no_of_items = meta.number_of_items;
		int item_price = meta.price;

		
		// A price equal to the balance is allowed: with 150 coins, a price of 100 leaves 50 saved,
		// while a price of 200 takes the else branch.
		if(total_coins >= item_price){
			total_coins = total_coins - item_price;
			PlayerPrefs.SetInt("total_coins" , total_coins);
			
			// The field holds the saved count because get_count_of_items reloads it from
			// PlayerPrefs, so adding to it and saving keeps both in step.
			total_medi_pack += no_of_items;
			PlayerPrefs.SetInt("medic_pack_count" , total_medi_pack);
			//update the buttons
			get_count_of_items();
			
			show_values_function();
		}else{
			nec_panel.SetActive(true);
			// nec_panel receives this store through set_prev_panel so it can bring it back later.
			nec_panel.SendMessage("set_prev_panel" ,this.gameObject);
			this.gameObject.SetActive(false);
		}

		// The click sound is sent on both the bought and the short-of-coins path.
		Camera.main.SendMessage("Click");
	}


	public void buy_air_strike_pack(GameObject obj_clicked){
		
		total_coins = PlayerPrefs.GetInt("total_coins");
		
		//get no of items and price
		purchase_meta meta = obj_clicked.GetComponent<purchase_meta>();
		int no_of_items = meta.number_of_items;
		int item_price = meta.price;
		
		
		if(total_coins >= item_price){
			total_coins = total_coins - item_price;
			PlayerPrefs.SetInt("total_coins" , total_coins);
			
			total_air_strike_pack += no_of_items;
			PlayerPrefs.SetInt("air_strike_count" , total_air_strike_pack);
			//update the buttons
			get_count_of_items();
			
			show_values_function();
		}else{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel" ,this.gameObject);
			this.gameObject.SetActive(false);
		}

		Camera.main.SendMessage("Click");
	}


	public void buy_grenade_pack(GameObject obj_clicked){
		
		total_coins = PlayerPrefs.GetInt("total_coins");
		
		//get no of items and price
		purchase_meta meta = obj_clicked.GetComponent<purchase_meta>();
		int no_of_items = meta.number_of_items;
		int item_price = meta.price;
		
		
		if(total_coins >= item_price){
			total_coins = total_coins - item_price;
			PlayerPrefs.SetInt("total_coins" , total_coins);
			
			total_grenade_pack += no_of_items;
			PlayerPrefs.SetInt("grenade_count" , total_grenade_pack);
			//update the buttons
			get_count_of_items();
			
			show_values_function();
		}else{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel" ,this.gameObject);
			this.gameObject.SetActive(false);
		}

		Camera.main.SendMessage("Click");
	}



	public void back_pressed(){
		
		// During play, back only hides the store and hides the banner. In menus it returns to
		// prev_panel, and it stays open if none was set.
		if(is_game_play){
			this.gameObject.SetActive(false);
			//hide banner
			GameObject.FindGameObjectWithTag("ingamegui").SendMessage("Hide_Banner");
		}
		else{
			
			if(prev_panel != null){
				prev_panel.SetActive(true);
				this.gameObject.SetActive(false);
			}
		}

		Camera.main.SendMessage("Click");
	}

	public void back_simple(){
		this.gameObject.SetActive(false);
	}

	public void get_count_of_items(){
		
		// PlayerPrefs.GetInt returns 0 for keys never written, so new players start with zero
		// coins and packs.
		total_coins = PlayerPrefs.GetInt("total_coins");
		total_medi_pack = PlayerPrefs.GetInt("medic_pack_count");
		total_air_strike_pack = PlayerPrefs.GetInt("air_strike_count");
		total_grenade_pack = PlayerPrefs.GetInt("grenade_count");
		total_rocket_pack = PlayerPrefs.GetInt("rocket_count");
		
		
		show_values[] temp = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values ss in temp){
			ss.show();
		}

		// During play, the store_item_controller also recomputes its values from the reloaded
		// counts.
		if(is_game_play){
			store_item_controller temp_ss = FindObjectOfType(typeof(store_item_controller)) as store_item_controller;
			temp_ss.calculate_variable_values();
		}
	}


	public void set_prev_panel(GameObject obj){
		prev_panel = obj;
	}

	public void set_prev_1_panel(GameObject obj){
		prev_panel_1 = obj;
	}

	/// <summary>
	/// Records the panel to return to and hides the store in one call.
	/// </summary>
	public void prev_panel_store(GameObject obj){
		prev_panel = obj;
		this.gameObject.SetActive(false);
	}

	public void prev_panel_1_store(GameObject obj){
		prev_panel_1 = obj;
		this.gameObject.SetActive(false);
	}
	
	public void open_nec_panel(){
		if(nec_panel.activeSelf == false){
			nec_panel.SetActive(true);
		}
		
	}

	public void close_panels(){
		
	}

	public void button_item_clicked(int no){
		
		// Hides every item panel first, so only index no ends up visible. no must be a valid
		// index, and Start opens index 1.
		foreach(GameObject temp in store_item_panel){
			temp.SetActive(false);
		}

		store_item_panel[no].SetActive(true);
	}

	public void button_panel_clicked(int no){
		
	}



	//show the values from ss
	public void show_values_function(){
		
		show_values[] temp = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values ss in temp){
			ss.show();
		}
		
	}

	public void open_store_panel_no(int temp){
		panel_to_activate= temp;
	}

	public void header_off(){
		this.gameObject.SetActive(false);
	}



    public void Power_Air_Strike_Pressed(GameObject Pr_OBJ)
    {
        // Both power panels are hidden first, so Pr_OBJ ends up active even when it is one of
        // them.
        AirStrike_Panel.SetActive(false);
        Medic_Panel.SetActive(false);
        Pr_OBJ.SetActive(true);
    }

}

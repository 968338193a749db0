/*
 * Runs a garage menu where the player picks, buys and upgrades cars by pointing and clicking at
 * colliders in the 3D scene. Progress lives in PlayerPrefs under keys such as "all_money",
 * "car_pickUp_buyed", "classic_update" and the level-status keys. Update re-reads those keys every
 * frame, applies a visibility state for each car, and then casts a ray from the mouse. It toggles
 * hover highlights and handles clicks on whichever collider the ray hits. The car indices used are
 * 0 classic, 1 pickup, 2 sport, 3 rocket, 4 monster, 5 proSport and 6 legend. The selected index
 * is shared with m_scr_scr_scr.cur_car_load_, which is copied into car_cur at the start of every
 * frame. Blocks later in Update can overwrite what earlier blocks set in the same frame, so the
 * order of the blocks decides what shows.
 */
using UnityEngine;

public class BoxHitScr : MonoBehaviour {
	/// <summary>
	/// Menu script that owns the selected car index (cur_car_load_) and receives the Select_car_*,
	/// Mov_cam_to_select_lvl and Select_car_selected calls; when unassigned, the per-frame
	/// selection sync is skipped.
	/// </summary>
	public Scr_menu_paga m_scr_scr_scr;
	public Collider c_classick;
	/// <summary>
	/// Three marker objects used as exclusive states: [2] is active while classic is the selected
	/// car, [1] while it is hovered but not selected, and [0] while it is idle and unselected.
	/// </summary>
	public GameObject[] cursor_classic;
	public GameObject car_classik;
	public GameObject tabl_classik;
	public Collider coli_select_classsik;
	public Collider c_pickup;
	/// <summary>
	/// Six marker objects: [2] hovered and unselected, [3] selected, [4] buy collider hovered with
	/// at least 12000 money, [5] buy collider hovered with less, [1] idle while mode_buy_pickup is
	/// 0, and [0] shown after the purchase is declined.
	/// </summary>
	public GameObject[] cursor_pickup;
	public GameObject car_pickup;
	public GameObject tabl_pickup;
	public Collider coli_select_pickup;
	/// <summary>
	/// [0] is active while the pickup is not bought and [1] once it is; the buy, confirm and
	/// monster-upgrade branches swap them.
	/// </summary>
	public GameObject[] gameObj_key_pickup;
	public Collider coli_buy_pickup;
	public GameObject colider_buyPickupMenu;
	public Collider coli_yes_buy_pickup;
	public Collider coli_no_buy_pickup;
	/// <summary>
	/// Highlight pairs for the purchase confirmation: hovering yes activates [1] and [2], and
	/// hovering no activates [0] and [3], so [0]/[1] read as yes idle/lit and [2]/[3] as no
	/// idle/lit.
	/// </summary>
	public GameObject[] yse_or_not;
	/// <summary>
	/// Set to 1 while the ray is on the buy, yes or no collider or a confirmation is open; while it
	/// is 1, the idle cursor_pickup[1] stays hidden.
	/// </summary>
	public int mode_buy_pickup;
	/// <summary>
	/// 1 from the click on the buy collider until yes or no is clicked; it holds mode_buy_pickup at
	/// 1 while the pointer is elsewhere.
	/// </summary>
	public int moment_buy_mode_pickup;
	public Collider c_sport;
	public GameObject[] cursor_sport;
	public GameObject car_sport;
	public GameObject tabl_sport;
	public Collider coli_select_sport;
	public GameObject[] gameObj_key_sport;
	public Collider coli_buy_sport;
	public GameObject colider_buySportMenu;
	public Collider coli_yes_buy_sport;
	public Collider coli_no_buy_sport;
	public GameObject[] yse_or_not_sport;
	public int mode_buy_sport;
	public int moment_buy_mode_sport;
	public Collider c_select_lvl;
	public GameObject[] text_select_level;
	public Collider c_start;
	public GameObject[] text_select_start;
	/// <summary>
	/// Selected car index (0 to 6); overwritten every frame from m_scr_scr_scr.cur_car_load_ when
	/// that reference is set, so a local assignment alone lasts only until the next frame.
	/// </summary>
	public int car_cur;
	/// <summary>
	/// 0 until the pickup is bought, then 1; car_sport_buyed follows the same rule for the sport
	/// car.
	/// </summary>
	public int car_pickUp_buyed;
	public int car_sport_buyed;
	/// <summary>
	/// Money loaded from "all_money"; purchases subtract from this copy and write it back, so it
	/// must match the stored value before a deduction.
	/// </summary>
	public int cur_money;
	public TextMesh text_money;
	/// <summary>
	/// Parent of the main menu colliders; deactivated while a buy confirmation is open so its
	/// colliders stop receiving raycast hits.
	/// </summary>
	public GameObject all_coliders;
	public GameObject Colider_updat_classic;
	public Collider c_classic_update;
	public GameObject[] text_update_classic;
	public GameObject car_rocket;
	/// <summary>
	/// 0 while the classic car is not upgraded, 1 after the 50000 upgrade that replaces it with the
	/// rocket; monstr_update and proSport_update do the same for pickup→monster and sport→proSport.
	/// </summary>
	public int classic_update;
	public GameObject[] cursor_rocket;
	public GameObject tabl_rocket;
	public Collider c_rocekt;
	public Collider coli_select_rocekt;
	/// <summary>
	/// Garage animator whose integer "move" is set to 9 when an upgrade panel opens and to 10 when
	/// a panel closes.
	/// </summary>
	public Animator an_garage;
	public Collider col_garage_back;
	public GameObject[] text_back_to_garage;
	public GameObject obj_update_cl;
	public Collider c_yes_classic_update;
	public Collider c_no_classic_update;
	/// <summary>
	/// Same layout as yse_or_not: [0]/[1] are the yes idle/highlighted pair and [2]/[3] the no
	/// pair; the monster and sport arrays below use the same indices.
	/// </summary>
	public GameObject[] yse_or_not_classic_update;
	/// <summary>
	/// [1] is shown only when every upgrade requirement is met and [0] otherwise;
	/// monstr_update_menu_tabl and sports_update_menu_tabl work the same way.
	/// </summary>
	public GameObject[] classic_update_menu_tabl;
	public GameObject obj_update_monstr;
	public Collider c_yes_monstr_update;
	public Collider c_no_monstr_update;
	public GameObject[] yse_or_not_monstr_update;
	public GameObject[] monstr_update_menu_tabl;
	public Collider c_monstr;
	public Collider coli_select_monstr;
	public GameObject colider_update_monster;
	public Collider c_update_monstr;
	public GameObject[] text_update_monstr;
	public GameObject car_monstr;
	public int monstr_update;
	public GameObject[] cursor_monstr;
	public GameObject tabl_monstr;
	public GameObject obj_update_sports;
	public Collider c_yes_sports_update;
	public Collider c_no_sports_update;
	public GameObject[] yse_or_not_sports_update;
	public GameObject[] sports_update_menu_tabl;
	public Collider c_proSport;
	public Collider coli_select_proSport;
	public GameObject colider_update_proSport;
	public Collider c_update_proSport;
	public GameObject[] text_update_proSport;
	public GameObject car_proSport;
	public int proSport_update;
	public GameObject[] cursor_proSport;
	public GameObject tabl_proSport;
	/// <summary>
	/// Level status values; the upgrades compare them against 2 (requirement met) and less than 2
	/// (not met).
	/// </summary>
	public int lvl10;
	public int lvl20;
	public int lvl30;
	/// <summary>
	/// The legend car stays locked for 0 and 1 and is unlocked only for 2.
	/// </summary>
	public int game_complite;
	/// <summary>
	/// [0] is the locked presentation and [1] the unlocked one, switched together with
	/// target_game_intro and target_game_complite.
	/// </summary>
	public GameObject[] legend_obj;
	public GameObject[] cursor_legend;
	public Collider c_legend;
	public GameObject car_legend;
	public GameObject tabl_legend;
	public GameObject target_game_intro;
	public GameObject target_game_complite;
	// Use this for initialization
	void Start () {
		// Start loads the saved selection, purchase flags, money and level statuses, and fills the
		// money text once; Update keeps most of these values fresh afterwards.
		car_cur = PlayerPrefs.GetInt("Select_car");
		// Clears any global audio pause so sound plays in this scene.
		AudioListener.pause = false;
		car_pickUp_buyed = PlayerPrefs.GetInt("car_pickUp_buyed");
		car_sport_buyed = PlayerPrefs.GetInt("car_sport_buyed");
		cur_money = PlayerPrefs.GetInt("all_money");
		// Clamps the loaded money to the range 0 to 10,000,000 before it is displayed; a stored
		// 12,345,678 shows as 10000000.
		if(cur_money > 10000000) {
			cur_money = 10000000;
		}
		if(cur_money <= 0) {
			cur_money = 0;
		}
		// The statuses are read under the keys that parking_lvl_manager writes: lvl10 reads
		// "cur_sta_lvl_id9", lvl20 reads "cur_sta_lvl_id20" and lvl30 reads "cur_sta_lvl_id31".
		lvl10 = PlayerPrefs.GetInt("cur_sta_lvl_id9");
		// GetInt returns 0 for a missing key, so on a fresh save every status, flag and upgrade
		// here starts at 0.
		lvl20 = PlayerPrefs.GetInt("cur_sta_lvl_id20");
		lvl30 = PlayerPrefs.GetInt("cur_sta_lvl_id31");
		// Concatenating with an empty string turns the int into the text shown on the money
		// TextMesh.
		text_money.text = "" + cur_money;
		classic_update = PlayerPrefs.GetInt("classic_update");
		monstr_update = PlayerPrefs.GetInt("monstr_update");
		proSport_update = PlayerPrefs.GetInt("proSport_update");
		// game_complite comes from "cur_sta_lvl_id43" and gates the legend car.
		game_complite = PlayerPrefs.GetInt("cur_sta_lvl_id43");
	}
	
	// Update is called once per frame
	void Update () {
		// Проверяем нажатие клавиши
		if (Input.GetKeyDown(KeyCode.Y)) {
			// Данный метод сбрасывает данные в PlayerPrefs
			// В результате сбрасывается весь игровой прогресс
			PlayerPrefs.DeleteAll();
			// Save writes the cleared store immediately; because every key is now missing, the
			// GetInt reads just below return 0 in this same frame, and the menu shows the state of
			// a fresh save.
			PlayerPrefs.Save();
		}
		// Re-reading every frame makes values written by the buy and upgrade handlers, or by
		// anything else writing these keys, take effect on the next frame without extra
		// bookkeeping.
		classic_update = PlayerPrefs.GetInt("classic_update");
		monstr_update = PlayerPrefs.GetInt("monstr_update");
		car_pickUp_buyed = PlayerPrefs.GetInt("car_pickUp_buyed");
		car_sport_buyed = PlayerPrefs.GetInt("car_sport_buyed");
		proSport_update = PlayerPrefs.GetInt("proSport_update");
		lvl10 = PlayerPrefs.GetInt("cur_sta_lvl_id9");
		lvl20 = PlayerPrefs.GetInt("cur_sta_lvl_id20");
		lvl30 = PlayerPrefs.GetInt("cur_sta_lvl_id31");
		game_complite = PlayerPrefs.GetInt("cur_sta_lvl_id43");
		// Values 0 and 1 give the same locked legend state and 2 the unlocked one; any other value
		// changes nothing here, so the previous frame's objects stay as they are.
		if(game_complite == 0) {
			legend_obj[0].SetActive(true);
			legend_obj[1].SetActive(false);
			target_game_intro.SetActive(true);
			target_game_complite.SetActive(false);
			c_legend.enabled = false;
		}
		if(game_complite == 1) {
			legend_obj[0].SetActive(true);
			legend_obj[1].SetActive(false);
			target_game_intro.SetActive(true);
			target_game_complite.SetActive(false);
			c_legend.enabled = false;
		}
		if(game_complite == 2) {
			legend_obj[0].SetActive(false);
			legend_obj[1].SetActive(true);
			target_game_intro.SetActive(false);
			target_game_complite.SetActive(true);
			c_legend.enabled = true;
		}
		// Before the classic upgrade, the rocket and its markers are hidden and the upgrade
		// collider is offered; after it, the upgrade collider and every classic object and
		// collider are removed.
		if(classic_update == 0) {
			cursor_rocket[0].SetActive(false);
			cursor_rocket[1].SetActive(false);
			cursor_rocket[2].SetActive(false);
			tabl_rocket.SetActive(false);
			car_rocket.SetActive(false);
			Colider_updat_classic.SetActive(true);
		}
		if(classic_update == 1) {
			Colider_updat_classic.SetActive(false);
			c_classick.enabled = false;
			coli_select_classsik.enabled = false;
			cursor_classic[0].SetActive(false);
			cursor_classic[1].SetActive(false);
			cursor_classic[2].SetActive(false);
			car_classik.SetActive(false);
			tabl_classik.SetActive(false);
		}
		// Until the monster upgrade, the monster and its colliders stay off; the owned-pickup
		// state (select collider on, buy collider off, key swapped) is also applied here, so it
		// only holds while the monster upgrade has not happened.
		if(monstr_update == 0) {
			cursor_monstr[0].SetActive(false);
			cursor_monstr[1].SetActive(false);
			cursor_monstr[2].SetActive(false);
			tabl_monstr.SetActive(false);
			car_monstr.SetActive(false);
			coli_select_monstr.enabled = false;
			c_monstr.enabled = false;
			// Applies the bought state each frame, so a purchase saved as 1 turns the buy collider
			// into the selection collider even after a scene reload.
			if(car_pickUp_buyed == 1) {
				coli_buy_pickup.enabled = false;
				c_pickup.enabled = true;
				coli_select_pickup.enabled = false;
				gameObj_key_pickup[0].SetActive(false);
				gameObj_key_pickup[1].SetActive(true);
			}
		}
		// After the monster upgrade, the pickup is removed entirely and the monster collider
		// becomes clickable; the key objects stay in their bought state.
		if(monstr_update == 1) {
			cursor_pickup[0].SetActive(false);
			cursor_pickup[1].SetActive(false);
			cursor_pickup[2].SetActive(false);
			tabl_pickup.SetActive(false);
			car_pickup.SetActive(false);
			colider_update_monster.SetActive(false);
			c_pickup.enabled = false;
			coli_select_pickup.enabled = false;
			coli_buy_pickup.enabled = false;
			coli_select_monstr.enabled = false;
			c_monstr.enabled = true;
			gameObj_key_pickup[0].SetActive(false);
			gameObj_key_pickup[1].SetActive(true);
		}
		// Mirrors the monster logic for the sport line: the proSport stays hidden until its
		// upgrade, and an owned sport car gets its selection collider.
		if(proSport_update == 0) {
			cursor_proSport[0].SetActive(false);
			cursor_proSport[1].SetActive(false);
			cursor_proSport[2].SetActive(false);
			coli_select_proSport.enabled = false;
			c_proSport.enabled = false;
			tabl_proSport.SetActive(false);
			car_proSport.SetActive(false);
			if(car_sport_buyed == 1) {
				coli_buy_sport.enabled = false;
				c_sport.enabled = true;
				coli_select_sport.enabled = false;
				gameObj_key_sport[0].SetActive(false);
				gameObj_key_sport[1].SetActive(true);
			}
		}
		// All six sport markers are turned off, because the sport car no longer exists once
		// proSport is unlocked.
		if(proSport_update == 1) {
			cursor_sport[0].SetActive(false);
			cursor_sport[1].SetActive(false);
			cursor_sport[2].SetActive(false);
			cursor_sport[3].SetActive(false);
			cursor_sport[4].SetActive(false);
			cursor_sport[5].SetActive(false);
			tabl_sport.SetActive(false);
			car_sport.SetActive(false);
			colider_update_proSport.SetActive(false);
			c_sport.enabled = false;
			coli_select_sport.enabled = false;
			coli_buy_sport.enabled = false;
			coli_select_proSport.enabled = false;
			c_proSport.enabled = true;
			gameObj_key_sport[0].SetActive(false);
			gameObj_key_sport[1].SetActive(true);
		}
		// The implicit Unity null check skips the sync when the menu script is not assigned.
		if(m_scr_scr_scr) {
			// The menu script is the source of the selection: any car_cur set by a click below is
			// replaced here on the next frame by cur_car_load_.
			car_cur = m_scr_scr_scr.cur_car_load_;
			// With classic selected, its hover collider is disabled so it cannot be clicked again,
			// its selected marker shows and the rocket is blanked.
			if(car_cur == 0) {
				c_classick.enabled = false;
				coli_select_classsik.enabled = true;
				cursor_classic[0].SetActive(false);
				cursor_classic[1].SetActive(false);
				cursor_classic[2].SetActive(true);
				c_rocekt.enabled = false;
				coli_select_rocekt.enabled = false;
				cursor_rocket[0].SetActive(false);
				cursor_rocket[1].SetActive(false);
				cursor_rocket[2].SetActive(false);
			}
			// For any other selection, classic is clickable with its idle marker only while it is
			// not upgraded; once upgraded, everything classic stays off.
			if(car_cur != 0) {
				if(classic_update == 0) {
					c_classick.enabled = true;
					coli_select_classsik.enabled = false;
					cursor_classic[0].SetActive(true);
					cursor_classic[1].SetActive(false);
					cursor_classic[2].SetActive(false);
				}
				if(classic_update == 1) {
					c_classick.enabled = false;
					coli_select_classsik.enabled = false;
					cursor_classic[0].SetActive(false);
					cursor_classic[1].SetActive(false);
					cursor_classic[2].SetActive(false);
				}
			}
			// This runs after the car_cur != 0 block and overrides it for index 3. For example,
			// with car_cur 3 and classic_update 1, the earlier block clears the classic markers,
			// and this one enables c_rocekt and shows cursor_rocket[2].
			if(car_cur == 3) {
				c_classick.enabled = false;
				coli_select_classsik.enabled = false;
				cursor_classic[0].SetActive(false);
				cursor_classic[1].SetActive(false);
				cursor_classic[2].SetActive(false);
				c_rocekt.enabled = true;
				coli_select_rocekt.enabled = false;
				cursor_rocket[0].SetActive(false);
				cursor_rocket[1].SetActive(false);
				cursor_rocket[2].SetActive(true);
			}
			// When the rocket is not selected, it is hidden before the upgrade and shown with its
			// idle marker [1] after it.
			if(car_cur != 3) {
				if(classic_update == 0) {
					c_rocekt.enabled = false;
					coli_select_rocekt.enabled = false;
					cursor_rocket[0].SetActive(false);
					cursor_rocket[1].SetActive(false);
					cursor_rocket[2].SetActive(false);
				}
				if(classic_update == 1) {
					c_rocekt.enabled = true;
					coli_select_rocekt.enabled = false;
					cursor_rocket[0].SetActive(false);
					cursor_rocket[1].SetActive(true);
					cursor_rocket[2].SetActive(false);
				}
			}
		}

		// Checks only that the c_classick reference exists, not that it is enabled, so hover and
		// click handling still run after the classic collider is disabled.
		if (c_classick){
			// Camera.main must exist and be tagged MainCamera, and the ray goes from the camera
			// through the current mouse position.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// When the ray hits nothing, none of the hover resets below run, so highlights keep
			// whatever state they had on the last frame with a hit.
			if(Physics.Raycast(ray, out hit)) {
				// Each control uses the same pattern: the equal test lights the highlight and
				// handles a click, and the matching not-equal test restores the idle look whenever
				// the ray is on some other collider.
				if (hit.collider == c_classic_update) {
					text_update_classic[0].SetActive(false);
					text_update_classic[1].SetActive(true);
					// Opening the classic upgrade panel re-reads the purchase flags, money and
					// level status from PlayerPrefs, so the requirement table reflects stored
					// values rather than possibly older fields.
					if(Input.GetMouseButtonDown(0)){
						obj_update_cl.SetActive(true);
						an_garage.SetInteger("move",9);
						car_pickUp_buyed = PlayerPrefs.GetInt("car_pickUp_buyed");
						car_sport_buyed = PlayerPrefs.GetInt("car_sport_buyed");
						cur_money = PlayerPrefs.GetInt("all_money");
						// Clamps only the local copy used for the price check; the stored money is
						// not rewritten here.
						if(cur_money > 10000000) {
							cur_money = 10000000;
						}
						lvl10 = PlayerPrefs.GetInt("cur_sta_lvl_id9");
						// Only the first branch shows the ready table [1]; every listed
						// combination shows [0]. For lvl10 2, money 60000, pickup 1 and sport 0,
						// the branch testing car_sport_buyed == 0 runs and shows [0]. A
						// combination not listed, such as lvl10 3, leaves both tables as they
						// were.
						if(lvl10 == 2 && cur_money >= 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(false);
							classic_update_menu_tabl[1].SetActive(true);
						} else if(lvl10 < 2  && cur_money >= 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 == 2 && cur_money < 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 == 2  && cur_money >= 50000 && car_pickUp_buyed == 0 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 == 2  && cur_money >= 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 0){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 < 2  && cur_money < 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 < 2  && cur_money >= 50000 && car_pickUp_buyed == 0 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 < 2  && cur_money >= 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 0){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 < 2 && cur_money < 50000 && car_pickUp_buyed == 0 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 < 2 && cur_money < 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 0){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 < 2 && cur_money < 50000 && car_pickUp_buyed == 0 && car_sport_buyed == 0){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 == 2 && cur_money < 50000 && car_pickUp_buyed == 0 && car_sport_buyed == 1){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 == 2 && cur_money < 50000 && car_pickUp_buyed == 1 && car_sport_buyed == 0){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						} else if(lvl10 == 2 && cur_money < 50000 && car_pickUp_buyed == 0 && car_sport_buyed == 0){
							classic_update_menu_tabl[0].SetActive(true);
							classic_update_menu_tabl[1].SetActive(false);
						}
					}
				}
				// Restores the idle text whenever the ray is on any other collider, including the
				// panel's own yes/no colliders.
				if (hit.collider != c_classic_update) {
					text_update_classic[0].SetActive(true);
					text_update_classic[1].SetActive(false);
				}
				// The monster upgrade panel needs lvl20 status 2, at least 150000 money and the
				// classic upgrade already done.
				if (hit.collider == c_update_monstr) {
					text_update_monstr[0].SetActive(false);
					text_update_monstr[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						obj_update_monstr.SetActive(true);
						an_garage.SetInteger("move",9);
						classic_update = PlayerPrefs.GetInt("classic_update");
						cur_money = PlayerPrefs.GetInt("all_money");
						if(cur_money > 10000000) {
							cur_money = 10000000;
						}
						lvl20 = PlayerPrefs.GetInt("cur_sta_lvl_id20");
						// Example: lvl20 2, money 200000 and classic_update 1 give the ready table
						// [1]; the same with classic_update 0 falls to a later branch and shows
						// [0].
						if(lvl20 == 2 && cur_money >= 150000 && classic_update == 1){
							monstr_update_menu_tabl[0].SetActive(false);
							monstr_update_menu_tabl[1].SetActive(true);
						} else if(lvl20 < 2  && cur_money >= 150000 && classic_update == 1){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						} else if(lvl20 == 2 && cur_money < 150000 && classic_update == 1){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						} else if(lvl20 == 2  && cur_money > 150000 && classic_update == 0){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						} else if(lvl20 < 2  && cur_money < 150000 && classic_update == 1){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						} else if(lvl20 < 2  && cur_money >= 150000 && classic_update == 0){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						} else if(lvl20 == 2 && cur_money < 150000 && classic_update == 0){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						} else if(lvl20 < 2 && cur_money < 150000 && classic_update == 1){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						} else if(lvl20 < 2 && cur_money < 150000 && classic_update == 0){
							monstr_update_menu_tabl[0].SetActive(true);
							monstr_update_menu_tabl[1].SetActive(false);
						}
					}
				}
				if (hit.collider != c_update_monstr) {
					text_update_monstr[0].SetActive(true);
					text_update_monstr[1].SetActive(false);
				}
				// The proSport panel needs lvl30 status 2, at least 300000 money, and both the
				// classic and monster upgrades.
				if (hit.collider == c_update_proSport) {
					text_update_proSport[0].SetActive(false);
					text_update_proSport[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						obj_update_sports.SetActive(true);
						an_garage.SetInteger("move",9);
						classic_update = PlayerPrefs.GetInt("classic_update");
						monstr_update = PlayerPrefs.GetInt("monstr_update");
						cur_money = PlayerPrefs.GetInt("all_money");
						if(cur_money > 10000000) {
							cur_money = 10000000;
						}
						lvl30 = PlayerPrefs.GetInt("cur_sta_lvl_id31");
						// As in the other panels, only the first branch shows [1], and unlisted
						// combinations leave the tables unchanged.
						if(lvl30 == 2 && cur_money >= 300000 && classic_update == 1 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(false);
							sports_update_menu_tabl[1].SetActive(true);
						} else if(lvl30 < 2  && cur_money >= 300000 && classic_update == 1 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 == 2 && cur_money < 300000 && classic_update == 1 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 == 2  && cur_money >= 300000 && classic_update == 0 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 == 2  && cur_money >= 300000 && classic_update == 1 && monstr_update == 0){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 < 2  && cur_money < 300000 && classic_update == 1 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 < 2  && cur_money >= 300000 && classic_update == 0 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 < 2  && cur_money >= 300000 && classic_update == 1 && monstr_update == 0){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 < 2 && cur_money < 300000 && classic_update == 0 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 < 2 && cur_money < 300000 && classic_update == 1 && monstr_update == 0){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 < 2 && cur_money < 300000 && classic_update == 0 && monstr_update == 0){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 == 2 && cur_money < 300000 && classic_update == 0 && monstr_update == 1){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 == 2 && cur_money < 300000 && classic_update == 1 && monstr_update == 0){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						} else if(lvl30 == 2 && cur_money < 300000 && classic_update == 0 && monstr_update == 0){
							sports_update_menu_tabl[0].SetActive(true);
							sports_update_menu_tabl[1].SetActive(false);
						}
					}
				}
				if (hit.collider != c_update_proSport) {
					text_update_proSport[0].SetActive(true);
					text_update_proSport[1].SetActive(false);
				}
				// The back collider hides obj_update_cl and plays move 10; the monster and sport
				// panels are closed by their own yes and no handlers.
				if (hit.collider == col_garage_back) {
					text_back_to_garage[0].SetActive(false);
					text_back_to_garage[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						obj_update_cl.SetActive(false);
						an_garage.SetInteger("move",10);
					}
				}
				if (hit.collider != col_garage_back) {
					text_back_to_garage[0].SetActive(true);
					text_back_to_garage[1].SetActive(false);
				}
				// Confirming the monster upgrade deducts 150000 and saves both money and the
				// upgrade flag at once. For example, 200000 becomes 50000. The pickup is then
				// hidden and the monster shown.
				if (hit.collider == c_yes_monstr_update) {
					yse_or_not_monstr_update[0].SetActive(false);
					yse_or_not_monstr_update[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						// The deduction uses cur_money as last loaded or clamped, so that value
						// must match the stored money when the click arrives.
						cur_money = cur_money - 150000;
						PlayerPrefs.SetInt("all_money", cur_money);
						text_money.text = "" + cur_money;
						monstr_update = 1;
						PlayerPrefs.SetInt("monstr_update", 1);
						c_pickup.enabled = false;
						coli_select_pickup.enabled = false;
						car_pickup.SetActive(false);
						tabl_pickup.SetActive(false);
						cursor_pickup[0].SetActive(false);
						cursor_pickup[1].SetActive(false);
						cursor_pickup[2].SetActive(false);
						car_monstr.SetActive(true);
						// If the pickup was the selected car, the selection moves to its upgrade
						// (1→4) and is written to both "Select_car" and cur_car_load_, so the
						// per-frame sync keeps it.
						if(car_cur == 1) {
							car_cur = 4;
							PlayerPrefs.SetInt("Select_car", 4);
							m_scr_scr_scr.cur_car_load_ = 4;
							cursor_monstr[0].SetActive(false);
							cursor_monstr[1].SetActive(false);
							cursor_monstr[2].SetActive(true);
						}
						if(car_cur != 1) {
							cursor_monstr[0].SetActive(true);
							cursor_monstr[1].SetActive(false);
							cursor_monstr[2].SetActive(false);
						}
						obj_update_monstr.SetActive(false);
						an_garage.SetInteger("move",10);
					}
				}
				if (hit.collider != c_yes_monstr_update) {
					yse_or_not_monstr_update[0].SetActive(true);
					yse_or_not_monstr_update[1].SetActive(false);
				}
				// Declining only closes the panel and plays move 10; no money or flags change.
				if (hit.collider == c_no_monstr_update) {
					yse_or_not_monstr_update[2].SetActive(false);
					yse_or_not_monstr_update[3].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						obj_update_monstr.SetActive(false);
						an_garage.SetInteger("move",10);
					}
				}
				if (hit.collider != c_no_monstr_update) {
					yse_or_not_monstr_update[2].SetActive(true);
					yse_or_not_monstr_update[3].SetActive(false);
				}
				// Confirming the proSport upgrade deducts 300000. For example, 350000 becomes
				// 50000. It saves the flag and replaces the sport car with the proSport.
				if (hit.collider == c_yes_sports_update) {
					yse_or_not_sports_update[0].SetActive(false);
					yse_or_not_sports_update[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						cur_money = cur_money - 300000;
						PlayerPrefs.SetInt("all_money", cur_money);
						text_money.text = "" + cur_money;
						proSport_update = 1;
						PlayerPrefs.SetInt("proSport_update", 1);
						c_sport.enabled = false;
						coli_select_sport.enabled = false;
						car_sport.SetActive(false);
						tabl_sport.SetActive(false);
						cursor_sport[0].SetActive(false);
						cursor_sport[1].SetActive(false);
						cursor_sport[2].SetActive(false);
						car_proSport.SetActive(true);
						// A selected sport car (2) becomes the proSport (5) in the stored
						// selection and in cur_car_load_.
						if(car_cur == 2) {
							car_cur = 5;
							PlayerPrefs.SetInt("Select_car", 5);
							m_scr_scr_scr.cur_car_load_ = 5;
							cursor_proSport[0].SetActive(false);
							cursor_proSport[1].SetActive(false);
							cursor_proSport[2].SetActive(true);
						}
						if(car_cur != 2) {
							cursor_proSport[0].SetActive(true);
							cursor_proSport[1].SetActive(false);
							cursor_proSport[2].SetActive(false);
						}
						obj_update_sports.SetActive(false);
						an_garage.SetInteger("move",10);
					}
				}
				if (hit.collider != c_yes_sports_update) {
					yse_or_not_sports_update[0].SetActive(true);
					yse_or_not_sports_update[1].SetActive(false);
				}
				if (hit.collider == c_no_sports_update) {
					yse_or_not_sports_update[2].SetActive(false);
					yse_or_not_sports_update[3].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						obj_update_sports.SetActive(false);
						an_garage.SetInteger("move",10);
					}
				}
				if (hit.collider != c_no_sports_update) {
					yse_or_not_sports_update[2].SetActive(true);
					yse_or_not_sports_update[3].SetActive(false);
				}
				// Confirming the classic upgrade deducts 50000. For example, 80000 becomes 30000.
				// It saves classic_update as 1 and swaps the classic for the rocket.
				if (hit.collider == c_yes_classic_update) {
					yse_or_not_classic_update[0].SetActive(false);
					yse_or_not_classic_update[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						cur_money = cur_money - 50000;
						PlayerPrefs.SetInt("all_money", cur_money);
						text_money.text = "" + cur_money;
						classic_update = 1;
						PlayerPrefs.SetInt("classic_update", 1);
						c_classick.enabled = false;
						coli_select_classsik.enabled = false;
						car_classik.SetActive(false);
						tabl_classik.SetActive(false);
						cursor_classic[0].SetActive(false);
						cursor_classic[1].SetActive(false);
						cursor_classic[2].SetActive(false);
						car_rocket.SetActive(true);
						// A selected classic (0) becomes the rocket (3), saved to "Select_car" and
						// cur_car_load_.
						if(car_cur == 0) {
							car_cur = 3;
							PlayerPrefs.SetInt("Select_car", 3);
							m_scr_scr_scr.cur_car_load_ = 3;
							cursor_rocket[0].SetActive(false);
							cursor_rocket[1].SetActive(false);
							cursor_rocket[2].SetActive(true);
						}
						if(car_cur != 0) {
							cursor_rocket[0].SetActive(true);
							cursor_rocket[1].SetActive(false);
							cursor_rocket[2].SetActive(false);
						}
						obj_update_cl.SetActive(false);
						an_garage.SetInteger("move",10);
					}
				}
				if (hit.collider != c_yes_classic_update) {
					yse_or_not_classic_update[0].SetActive(true);
					yse_or_not_classic_update[1].SetActive(false);
				}
				if (hit.collider == c_no_classic_update) {
					yse_or_not_classic_update[2].SetActive(false);
					yse_or_not_classic_update[3].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						obj_update_cl.SetActive(false);
						an_garage.SetInteger("move",10);
					}
				}
				if (hit.collider != c_no_classic_update) {
					yse_or_not_classic_update[2].SetActive(true);
					yse_or_not_classic_update[3].SetActive(false);
				}
				// Hovering the selected classic shows its table in place of the car model;
				// hovering an unselected classic shows the hover marker and lets a click select
				// it.
				if (hit.collider == c_classick) {
					if(car_cur == 0) {
						cursor_classic[0].SetActive(false);
						cursor_classic[1].SetActive(false);
						cursor_classic[2].SetActive(true);
						car_classik.SetActive(false);
						tabl_classik.SetActive(true);
					}
					if(car_cur != 0) {
						cursor_classic[0].SetActive(false);
						cursor_classic[1].SetActive(true);
						cursor_classic[2].SetActive(false);
						car_classik.SetActive(false);
						tabl_classik.SetActive(true);
						// The click calls Select_car_classic on the menu script, and the local
						// car_cur = 0 lasts only until the next sync from cur_car_load_.
						if(Input.GetMouseButtonDown(0)){
							car_cur = 0;
							cursor_classic[0].SetActive(false);
							cursor_classic[1].SetActive(false);
							cursor_classic[2].SetActive(true);
							car_classik.SetActive(true);
							tabl_classik.SetActive(false);
							m_scr_scr_scr.Select_car_classic();
						}
					}
				}
				// Off hover, the car model returns; an upgraded, unselected classic stays fully
				// hidden.
				if (hit.collider != c_classick) {
					if(car_cur == 0) {
						cursor_classic[0].SetActive(false);
						cursor_classic[1].SetActive(false);
						cursor_classic[2].SetActive(true);
						car_classik.SetActive(true);
						tabl_classik.SetActive(false);
					}
					if(car_cur != 0) {
						if(classic_update == 0) {
							cursor_classic[0].SetActive(true);
							cursor_classic[1].SetActive(false);
							cursor_classic[2].SetActive(false);
							car_classik.SetActive(true);
							tabl_classik.SetActive(false);
						}
						if(classic_update == 1) {
							cursor_classic[0].SetActive(false);
							cursor_classic[1].SetActive(false);
							cursor_classic[2].SetActive(false);
							car_classik.SetActive(false);
							tabl_classik.SetActive(false);
						}
					}
				}
				
				// The rocket selection follows the classic pattern; it is reachable only while
				// c_rocekt is enabled, which the sync block allows once classic_update is 1.
				if (hit.collider == c_rocekt) {
					if(car_cur == 3) {
						cursor_rocket[0].SetActive(false);
						cursor_rocket[1].SetActive(false);
						cursor_rocket[2].SetActive(true);
						car_rocket.SetActive(false);
						tabl_rocket.SetActive(true);
					}
					if(car_cur != 3) {
						cursor_rocket[0].SetActive(false);
						cursor_rocket[1].SetActive(true);
						cursor_rocket[2].SetActive(false);
						car_rocket.SetActive(false);
						tabl_rocket.SetActive(true);
						if(Input.GetMouseButtonDown(0)){
							car_cur = 3;
							cursor_rocket[0].SetActive(false);
							cursor_rocket[1].SetActive(false);
							cursor_rocket[2].SetActive(true);
							car_rocket.SetActive(true);
							tabl_rocket.SetActive(false);
							// Selecting the rocket sets cur_car_load_ directly rather than calling
							// a Select_car_* method, so the per-frame sync keeps index 3.
							m_scr_scr_scr.cur_car_load_ = 3;
						}
					}
				}
				// Before the classic upgrade, the rocket stays invisible off hover; afterwards, it
				// shows the selected marker [2] or the idle marker [1].
				if (hit.collider != c_rocekt) {
					if(classic_update == 0) {
						cursor_rocket[0].SetActive(false);
						cursor_rocket[1].SetActive(false);
						cursor_rocket[2].SetActive(false);
						car_rocket.SetActive(false);
						tabl_rocket.SetActive(false);
					}
					if(classic_update == 1) {
						if(car_cur == 3) {
							cursor_rocket[0].SetActive(false);
							cursor_rocket[1].SetActive(false);
							cursor_rocket[2].SetActive(true);
							car_rocket.SetActive(true);
							tabl_rocket.SetActive(false);
						}
						if(car_cur != 3) {
							cursor_rocket[0].SetActive(false);
							cursor_rocket[1].SetActive(true);
							cursor_rocket[2].SetActive(false);
							car_rocket.SetActive(true);
							tabl_rocket.SetActive(false);
						}
					}
				}
				
				
				
				// Hovering the pickup uses cursor_pickup[3] as the selected marker and [2] as the
				// hover marker, with the other four cleared each time.
				if (hit.collider == c_pickup) {
					if(car_cur == 1) {
						cursor_pickup[0].SetActive(false);
						cursor_pickup[1].SetActive(false);
						cursor_pickup[2].SetActive(false);
						cursor_pickup[3].SetActive(true);
						cursor_pickup[4].SetActive(false);
						cursor_pickup[5].SetActive(false);
						car_pickup.SetActive(false);
						tabl_pickup.SetActive(true);
					}
					if(car_cur != 1) {
						cursor_pickup[0].SetActive(false);
						cursor_pickup[1].SetActive(false);
						cursor_pickup[2].SetActive(true);
						cursor_pickup[3].SetActive(false);
						cursor_pickup[4].SetActive(false);
						cursor_pickup[5].SetActive(false);
						car_pickup.SetActive(false);
						tabl_pickup.SetActive(true);
						if(Input.GetMouseButtonDown(0)){
							cursor_pickup[0].SetActive(false);
							cursor_pickup[1].SetActive(false);
							cursor_pickup[2].SetActive(false);
							cursor_pickup[3].SetActive(true);
							cursor_pickup[4].SetActive(false);
							cursor_pickup[5].SetActive(false);
							// Selection goes through Select_car_Pickup; car_cur is not set here
							// and changes only through the cur_car_load_ sync at the top of
							// Update.
							m_scr_scr_scr.Select_car_Pickup();
						}
					}
				}
				// Off hover, an unselected pickup shows idle marker [1] only while mode_buy_pickup
				// is 0. That field is updated further down this method, so the value read here
				// comes from the previous frame.
				if (hit.collider != c_pickup) {
					if(car_cur == 1) {
						cursor_pickup[0].SetActive(false);
						cursor_pickup[1].SetActive(false);
						cursor_pickup[2].SetActive(false);
						cursor_pickup[3].SetActive(true);
						cursor_pickup[4].SetActive(false);
						cursor_pickup[5].SetActive(false);
						car_pickup.SetActive(true);
						tabl_pickup.SetActive(false);
					}
					if(car_cur != 1) {
						if(monstr_update == 0) {
							cursor_pickup[0].SetActive(false);
							if(mode_buy_pickup == 0) {
								cursor_pickup[1].SetActive(true);
							}
							if(mode_buy_pickup == 1) {
								cursor_pickup[1].SetActive(false);
							}
							cursor_pickup[2].SetActive(false);
							cursor_pickup[3].SetActive(false);
							cursor_pickup[4].SetActive(false);
							cursor_pickup[5].SetActive(false);
							car_pickup.SetActive(true);
							tabl_pickup.SetActive(false);
						}
						// Once the monster upgrade exists, the unselected pickup is fully hidden.
						if(monstr_update == 1) {
							cursor_pickup[0].SetActive(false);
							cursor_pickup[1].SetActive(false);
							cursor_pickup[2].SetActive(false);
							cursor_pickup[3].SetActive(false);
							cursor_pickup[4].SetActive(false);
							cursor_pickup[5].SetActive(false);
							car_pickup.SetActive(false);
							tabl_pickup.SetActive(false);
						}
					}
				}
				// Monster selection writes car_cur and cur_car_load_ as 4; it is only clickable
				// once c_monstr is enabled after the upgrade.
				if (hit.collider == c_monstr) {
					if(car_cur == 4) {
						cursor_monstr[0].SetActive(false);
						cursor_monstr[1].SetActive(false);
						cursor_monstr[2].SetActive(true);
						car_monstr.SetActive(false);
						tabl_monstr.SetActive(true);
					}
					if(car_cur != 4) {
						cursor_monstr[0].SetActive(false);
						cursor_monstr[1].SetActive(true);
						cursor_monstr[2].SetActive(false);
						car_monstr.SetActive(false);
						tabl_monstr.SetActive(true);
						if(Input.GetMouseButtonDown(0)){
							car_cur = 4;
							cursor_monstr[0].SetActive(false);
							cursor_monstr[1].SetActive(false);
							cursor_monstr[2].SetActive(true);
							car_monstr.SetActive(true);
							tabl_monstr.SetActive(false);
							m_scr_scr_scr.cur_car_load_ = 4;
						}
					}
				}
				// Before the upgrade, the monster stays hidden off hover; afterwards, it shows the
				// selected marker [2] or the idle marker [0].
				if (hit.collider != c_monstr) {
					if(monstr_update == 0) {
						cursor_monstr[0].SetActive(false);
						cursor_monstr[1].SetActive(false);
						cursor_monstr[2].SetActive(false);
						car_monstr.SetActive(false);
						tabl_monstr.SetActive(false);
					}
					if(monstr_update == 1) {
						if(car_cur == 4) {
							cursor_monstr[0].SetActive(false);
							cursor_monstr[1].SetActive(false);
							cursor_monstr[2].SetActive(true);
							car_monstr.SetActive(true);
							tabl_monstr.SetActive(false);
						}
						if(car_cur != 4) {
							cursor_monstr[0].SetActive(true);
							cursor_monstr[1].SetActive(false);
							cursor_monstr[2].SetActive(false);
							car_monstr.SetActive(true);
							tabl_monstr.SetActive(false);
						}
					}
				}
				// The proSport follows the monster pattern with index 5 and the proSport_update
				// flag.
				if (hit.collider == c_proSport) {
					if(car_cur == 5) {
						cursor_proSport[0].SetActive(false);
						cursor_proSport[1].SetActive(false);
						cursor_proSport[2].SetActive(true);
						car_proSport.SetActive(false);
						tabl_proSport.SetActive(true);
					}
					if(car_cur != 5) {
						cursor_proSport[0].SetActive(false);
						cursor_proSport[1].SetActive(true);
						cursor_proSport[2].SetActive(false);
						car_proSport.SetActive(false);
						tabl_proSport.SetActive(true);
						if(Input.GetMouseButtonDown(0)){
							car_cur = 5;
							cursor_proSport[0].SetActive(false);
							cursor_proSport[1].SetActive(false);
							cursor_proSport[2].SetActive(true);
							car_proSport.SetActive(true);
							tabl_proSport.SetActive(false);
							m_scr_scr_scr.cur_car_load_ = 5;
						}
					}
				}
				// Off hover, proSport is hidden until upgraded; afterwards, it shows the selected
				// marker [2] or the idle marker [0].
				if (hit.collider != c_proSport) {
					if(proSport_update == 0) {
						cursor_proSport[0].SetActive(false);
						cursor_proSport[1].SetActive(false);
						cursor_proSport[2].SetActive(false);
						car_proSport.SetActive(false);
						tabl_proSport.SetActive(false);
					}
					if(proSport_update == 1) {
						if(car_cur == 5) {
							cursor_proSport[0].SetActive(false);
							cursor_proSport[1].SetActive(false);
							cursor_proSport[2].SetActive(true);
							car_proSport.SetActive(true);
							tabl_proSport.SetActive(false);
						}
						if(car_cur != 5) {
							cursor_proSport[0].SetActive(true);
							cursor_proSport[1].SetActive(false);
							cursor_proSport[2].SetActive(false);
							car_proSport.SetActive(true);
							tabl_proSport.SetActive(false);
						}
					}
				}
				
				
				// Hovering the pickup price collider marks the buy mode and picks the marker by
				// affordability against the 12000 price.
				if(hit.collider == coli_buy_pickup ) {
					mode_buy_pickup = 1;
					// Example: money 12000 lights [4], and a click opens the confirmation; money
					// 11999 falls to the branch below, lights [5], and ignores clicks.
					if(cur_money >= 12000) {
						coli_buy_pickup.enabled = true;
						c_pickup.enabled = false;
						coli_select_pickup.enabled = false;
						cursor_pickup[0].SetActive(false);
						cursor_pickup[1].SetActive(false);
						cursor_pickup[2].SetActive(false);
						cursor_pickup[3].SetActive(false);
						cursor_pickup[4].SetActive(true);
						cursor_pickup[5].SetActive(false);
						if (Input.GetMouseButtonDown(0)) {
							Debug.Log("colider_buyPickupMenu.SetActive (true);");
							// Deactivating all_coliders and activating the confirmation menu hands
							// the raycast over to the yes/no colliders; moment_buy_mode_pickup = 1
							// keeps the buy mode while the pointer moves.
							all_coliders.SetActive(false);
							colider_buyPickupMenu.SetActive(true);
							moment_buy_mode_pickup = 1;
							cursor_pickup[0].SetActive(false);
							cursor_pickup[1].SetActive(false);
							cursor_pickup[2].SetActive(false);
							cursor_pickup[3].SetActive(false);
							cursor_pickup[4].SetActive(false);
							cursor_pickup[5].SetActive(false);
						}
					}
					if(cur_money < 12000) {
						coli_buy_pickup.enabled = true;
						c_pickup.enabled = false;
						coli_select_pickup.enabled = false;
						cursor_pickup[0].SetActive(false);
						cursor_pickup[1].SetActive(false);
						cursor_pickup[2].SetActive(false);
						cursor_pickup[3].SetActive(false);
						cursor_pickup[4].SetActive(false);
						cursor_pickup[5].SetActive(true);
					}
				}
				// Hovering yes lights [1] and [2]; clicking deducts 12000, saves money and the
				// bought flag, swaps the key objects and restores the main colliders with the
				// pickup now selectable.
				if(hit.collider == coli_yes_buy_pickup ) {
					mode_buy_pickup = 1;
					yse_or_not[0].SetActive(false);
					yse_or_not[1].SetActive(true);
					yse_or_not[2].SetActive(true);
					yse_or_not[3].SetActive(false);
					if (Input.GetMouseButtonDown(0)) {
						// Example: money 20000 becomes 8000, which is then written to "all_money"
						// and shown.
						cur_money = cur_money-12000;
						PlayerPrefs.SetInt("all_money", cur_money);
						text_money.text = ""+cur_money;
						car_pickUp_buyed = 1;
						PlayerPrefs.SetInt("car_pickUp_buyed", 1);
						gameObj_key_pickup[0].SetActive(false);
						gameObj_key_pickup[1].SetActive(true);
						all_coliders.SetActive(true);
						colider_buyPickupMenu.SetActive(false);
						coli_buy_pickup.enabled = false;
						c_pickup.enabled = true;
						coli_select_pickup.enabled = false;
						moment_buy_mode_pickup = 0;
						cursor_pickup[0].SetActive(false);
						cursor_pickup[1].SetActive(true);
						cursor_pickup[2].SetActive(false);
						cursor_pickup[3].SetActive(false);
						cursor_pickup[4].SetActive(false);
						cursor_pickup[5].SetActive(false);
					}
				}
				// Declining restores the main colliders, keeps the buy collider active and resets
				// the key and cursor objects to their not-bought state.
				if(hit.collider == coli_no_buy_pickup ) {
					mode_buy_pickup = 1;
					yse_or_not[0].SetActive(true);
					yse_or_not[1].SetActive(false);
					yse_or_not[2].SetActive(false);
					yse_or_not[3].SetActive(true);
					if (Input.GetMouseButtonDown(0)) {
						gameObj_key_pickup[0].SetActive(true);
						gameObj_key_pickup[1].SetActive(false);
						all_coliders.SetActive(true);
						colider_buyPickupMenu.SetActive(false);
						coli_buy_pickup.enabled = true;
						c_pickup.enabled = false;
						coli_select_pickup.enabled = false;
						moment_buy_mode_pickup = 0;
						cursor_pickup[0].SetActive(true);
						cursor_pickup[1].SetActive(false);
						cursor_pickup[2].SetActive(false);
						cursor_pickup[3].SetActive(false);
						cursor_pickup[4].SetActive(false);
						cursor_pickup[5].SetActive(false);
					}
				}
				// Whenever the ray is off the buy collider, mode_buy_pickup follows
				// moment_buy_mode_pickup. It stays 1 while a confirmation is open and drops to 0
				// after yes or no is clicked.
				if(hit.collider != coli_buy_pickup  ) {
					if(moment_buy_mode_pickup == 1) {
						mode_buy_pickup = 1;
					}
					if(moment_buy_mode_pickup == 0) {
						mode_buy_pickup = 0;
					}
				}
				
				
				
				
				
				// The sport car uses the same six-marker scheme as the pickup: [3] selected and
				// [2] hovered.
				if (hit.collider == c_sport) {
					if(car_cur == 2) {
						cursor_sport[0].SetActive(false);
						cursor_sport[1].SetActive(false);
						cursor_sport[2].SetActive(false);
						cursor_sport[3].SetActive(true);
						cursor_sport[4].SetActive(false);
						cursor_sport[5].SetActive(false);
						car_sport.SetActive(false);
						tabl_sport.SetActive(true);
					}
					if(car_cur != 2) {
						cursor_sport[0].SetActive(false);
						cursor_sport[1].SetActive(false);
						cursor_sport[2].SetActive(true);
						cursor_sport[3].SetActive(false);
						cursor_sport[4].SetActive(false);
						cursor_sport[5].SetActive(false);
						car_sport.SetActive(false);
						tabl_sport.SetActive(true);
						if(Input.GetMouseButtonDown(0)){
							cursor_sport[0].SetActive(false);
							cursor_sport[1].SetActive(false);
							cursor_sport[2].SetActive(false);
							cursor_sport[3].SetActive(true);
							cursor_sport[4].SetActive(false);
							cursor_sport[5].SetActive(false);
							// Selection goes through Select_car_sport; car_cur picks up the change
							// only through the cur_car_load_ sync.
							m_scr_scr_scr.Select_car_sport();
						}
					}
				}
				if (hit.collider != c_sport) {
					if(car_cur == 2) {
						cursor_sport[0].SetActive(false);
						cursor_sport[1].SetActive(false);
						cursor_sport[2].SetActive(false);
						cursor_sport[3].SetActive(true);
						cursor_sport[4].SetActive(false);
						cursor_sport[5].SetActive(false);
						car_sport.SetActive(true);
						tabl_sport.SetActive(false);
					}
					// As with the pickup, the idle marker [1] depends on the previous frame's
					// mode_buy_sport, and an upgraded sport car is removed.
					if(car_cur != 2) {
						if(proSport_update == 0) {
							cursor_sport[0].SetActive(false);
							if(mode_buy_sport == 0) {
								cursor_sport[1].SetActive(true);
							}
							if(mode_buy_sport == 1) {
								cursor_sport[1].SetActive(false);
							}
							cursor_sport[2].SetActive(false);
							cursor_sport[3].SetActive(false);
							cursor_sport[4].SetActive(false);
							cursor_sport[5].SetActive(false);
							car_sport.SetActive(true);
							tabl_sport.SetActive(false);
						}
						if(proSport_update == 1) {
							cursor_sport[0].SetActive(false);
							cursor_sport[1].SetActive(false);
							cursor_sport[2].SetActive(false);
							cursor_sport[3].SetActive(false);
							cursor_sport[4].SetActive(false);
							cursor_sport[5].SetActive(false);
							// Disabling c_sport here as well keeps the replaced sport car
							// unclickable even if something re-enables it earlier in the frame.
							c_sport.enabled = false;
							car_sport.SetActive(false);
							tabl_sport.SetActive(false);
						}
					}
				}
				// The sport buy flow mirrors the pickup one with a 25000 price. Money 25000 lights
				// [4] and allows the confirmation; 24999 lights [5].
				if(hit.collider == coli_buy_sport ) {
					mode_buy_sport = 1;
					if(cur_money >= 25000) {
						coli_buy_sport.enabled = true;
						c_sport.enabled = false;
						coli_select_sport.enabled = false;
						cursor_sport[0].SetActive(false);
						cursor_sport[1].SetActive(false);
						cursor_sport[2].SetActive(false);
						cursor_sport[3].SetActive(false);
						cursor_sport[4].SetActive(true);
						cursor_sport[5].SetActive(false);
						if (Input.GetMouseButtonDown(0)) {
							Debug.Log("colider_buyPickupMenu.SetActive (true);");
							all_coliders.SetActive(false);
							colider_buySportMenu.SetActive(true);
							moment_buy_mode_sport = 1;
							cursor_sport[0].SetActive(false);
							cursor_sport[1].SetActive(false);
							cursor_sport[2].SetActive(false);
							cursor_sport[3].SetActive(false);
							cursor_sport[4].SetActive(false);
							cursor_sport[5].SetActive(false);
						}
					}
					if(cur_money < 25000) {
						coli_buy_sport.enabled = true;
						c_sport.enabled = false;
						coli_select_sport.enabled = false;
						cursor_sport[0].SetActive(false);
						cursor_sport[1].SetActive(false);
						cursor_sport[2].SetActive(false);
						cursor_sport[3].SetActive(false);
						cursor_sport[4].SetActive(false);
						cursor_sport[5].SetActive(true);
					}
				}
				// Confirming deducts 25000 and saves. For example, 30000 becomes 5000. It marks
				// the sport car bought and restores the main colliders.
				if(hit.collider == coli_yes_buy_sport ) {
					mode_buy_sport = 1;
					yse_or_not_sport[0].SetActive(false);
					yse_or_not_sport[1].SetActive(true);
					yse_or_not_sport[2].SetActive(true);
					yse_or_not_sport[3].SetActive(false);
					if (Input.GetMouseButtonDown(0)) {
						cur_money = cur_money-25000;
						PlayerPrefs.SetInt("all_money", cur_money);
						text_money.text = ""+cur_money;
						car_sport_buyed = 1;
						PlayerPrefs.SetInt("car_sport_buyed", 1);
						gameObj_key_sport[0].SetActive(false);
						gameObj_key_sport[1].SetActive(true);
						all_coliders.SetActive(true);
						colider_buySportMenu.SetActive(false);
						coli_buy_sport.enabled = false;
						c_sport.enabled = true;
						coli_select_sport.enabled = false;
						moment_buy_mode_sport = 0;
						cursor_sport[0].SetActive(false);
						cursor_sport[1].SetActive(true);
						cursor_sport[2].SetActive(false);
						cursor_sport[3].SetActive(false);
						cursor_sport[4].SetActive(false);
						cursor_sport[5].SetActive(false);
					}
				}
				// Declining restores the colliders and the not-bought presentation of the sport
				// car without changing money.
				if(hit.collider == coli_no_buy_sport ) {
					mode_buy_sport = 1;
					yse_or_not_sport[0].SetActive(true);
					yse_or_not_sport[1].SetActive(false);
					yse_or_not_sport[2].SetActive(false);
					yse_or_not_sport[3].SetActive(true);
					if (Input.GetMouseButtonDown(0)) {
						gameObj_key_sport[0].SetActive(true);
						gameObj_key_sport[1].SetActive(false);
						all_coliders.SetActive(true);
						colider_buySportMenu.SetActive(false);
						coli_buy_sport.enabled = true;
						c_sport.enabled = false;
						coli_select_sport.enabled = false;
						moment_buy_mode_sport = 0;
						cursor_sport[0].SetActive(true);
						cursor_sport[1].SetActive(false);
						cursor_sport[2].SetActive(false);
						cursor_sport[3].SetActive(false);
						cursor_sport[4].SetActive(false);
						cursor_sport[5].SetActive(false);
					}
				}
				// Keeps mode_buy_sport at 1 while the sport confirmation is open and resets it to
				// 0 otherwise, as for the pickup.
				if(hit.collider != coli_buy_sport  ) {
					if(moment_buy_mode_sport == 1) {
						mode_buy_sport = 1;
					}
					if(moment_buy_mode_sport == 0) {
						mode_buy_sport = 0;
					}
				}
				
				// The legend car can only be hit when game_complite is 2, since every other value
				// keeps c_legend disabled.
				if (hit.collider == c_legend) {
					if(car_cur == 6) {
						cursor_legend[0].SetActive(false);
						cursor_legend[1].SetActive(false);
						cursor_legend[2].SetActive(true);
						car_legend.SetActive(false);
						tabl_legend.SetActive(true);
					}
					if(car_cur != 6) {
						cursor_legend[0].SetActive(false);
						cursor_legend[1].SetActive(true);
						cursor_legend[2].SetActive(false);
						car_legend.SetActive(false);
						tabl_legend.SetActive(true);
						if(Input.GetMouseButtonDown(0)){
							cursor_legend[0].SetActive(false);
							cursor_legend[1].SetActive(false);
							cursor_legend[2].SetActive(true);
							// The choice of 6 is saved to "Select_car" and to cur_car_load_, so
							// the per-frame copy from m_scr_scr_scr keeps it.
							car_cur = 6;
							PlayerPrefs.SetInt("Select_car", 6);
							m_scr_scr_scr.cur_car_load_ = 6;
						}
					}
				}
				// Off hover, the legend state from the top of Update is applied again, so this
				// later block decides the final look for the frame.
				if (hit.collider != c_legend) {
					if(car_cur == 6) {
						cursor_legend[0].SetActive(false);
						cursor_legend[1].SetActive(false);
						cursor_legend[2].SetActive(true);
						car_legend.SetActive(true);
						tabl_legend.SetActive(false);
					}
					// Values 0 and 1 repeat the locked presentation and disable c_legend.
					if(game_complite == 0) {
						legend_obj[0].SetActive(true);
						legend_obj[1].SetActive(false);
						target_game_intro.SetActive(true);
						target_game_complite.SetActive(false);
						c_legend.enabled = false;
					}
					if(game_complite == 1) {
						legend_obj[0].SetActive(true);
						legend_obj[1].SetActive(false);
						target_game_intro.SetActive(true);
						target_game_complite.SetActive(false);
						c_legend.enabled = false;
					}
					// For 2, the legend is unlocked, and an unselected legend car shows idle
					// marker [0] with its model.
					if(game_complite == 2) {
						legend_obj[0].SetActive(false);
						legend_obj[1].SetActive(true);
						target_game_intro.SetActive(false);
						target_game_complite.SetActive(true);
						c_legend.enabled = true;
						if(car_cur != 6) {
							cursor_legend[0].SetActive(true);
							cursor_legend[1].SetActive(false);
							cursor_legend[2].SetActive(false);
							car_legend.SetActive(true);
							tabl_legend.SetActive(false);
						}
					}
				}

				// Clicking the level-select label hands control to the menu script's
				// Mov_cam_to_select_lvl.
				if (hit.collider == c_select_lvl) {
					text_select_level[0].SetActive(false);
					text_select_level[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						m_scr_scr_scr.Mov_cam_to_select_lvl();
					}
				}
				if (hit.collider != c_select_lvl) {
					text_select_level[0].SetActive(true);
					text_select_level[1].SetActive(false);
				}
				// Clicking start calls Select_car_selected on the menu script, which uses the
				// selection held there.
				if (hit.collider == c_start) {
					text_select_start[0].SetActive(false);
					text_select_start[1].SetActive(true);
					if(Input.GetMouseButtonDown(0)){
						m_scr_scr_scr.Select_car_selected();
					}
				}
				if (hit.collider != c_start) {
					text_select_start[0].SetActive(true);
					text_select_start[1].SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Public reward entry point: it re-reads stored money before adding, so it does not depend on
	/// the cached field.
	/// </summary>
	public void ADD_money_for_ads() {
		cur_money = PlayerPrefs.GetInt("all_money");
		// Adds 750 with no upper clamp. For example, 1000 becomes 1750, and the result is shown
		// and saved.
		cur_money = cur_money+750;
		text_money.text = ""+cur_money;
		PlayerPrefs.SetInt("all_money", cur_money);
	}
}

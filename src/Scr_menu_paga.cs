/*
 * Drives a 3D main menu by casting a ray from the mouse through the main camera every frame and
 * testing the hit against a fixed set of colliders. Each collider has a two-element text array:
 * element 0 shows when the collider is not under the pointer and element 1 when it is. A click on
 * a collider sets the camera Animator's integer "move", opens a web page, enables BoxHitScr, or
 * quits. Public methods handle start buttons tied to the MegaBookBuilder page, car choice stored
 * in PlayerPrefs "Select_car", and loading scene cur_scen_. Start must have run before any click,
 * because it fetches anim_ca.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scr_menu_paga : MonoBehaviour {

	/// <summary>
	/// Its MegaBookBuilder page decides which start button View_current_button shows.
	/// </summary>
	public GameObject s_book;
	public int p_;
	/// <summary>
	/// Hide_all_butt touches indices 0 to 4, so this needs at least five elements.
	/// </summary>
	public GameObject[] obj_butt_start;

	public GameObject c_a_m_;
	public Animator anim_ca;

	public int cur_scen_;
	/// <summary>
	/// Stored as "current_level"; Mov_cam_to_select_lvl shows button cur_lvl_load_ + 1, so a level
	/// of 2 shows element 3.
	/// </summary>
	public int cur_lvl_load_;

	/// <summary>
	/// Mirrors PlayerPrefs "Select_car"; the setters below write 0, 1 or 2.
	/// </summary>
	public int cur_car_load_;

	public Collider col_play;
	public GameObject[] obj_text_play;

	public Collider col_play_back;
	public GameObject[] obj_text_play_back;

	public Collider col_garage;
	public GameObject[] obj_text_garage;

	public Collider col_setting;
	public GameObject[] obj_text_setting;

	public Collider col_setting_back;
	public GameObject[] obj_text_setting_back;

	public Collider col_moreGames;
	public GameObject[] obj_text_moreGames;

	public Collider col_moreGames_back;
	public GameObject[] obj_text_moreGames_back;

	public Collider one_url;
	public GameObject[] text_url_one;

	public Collider two_url;
	public GameObject[] text_url_two;

	public Collider tree_url;
	public GameObject[] text_url_tree;

	public Collider for_url;
	public GameObject[] text_url_for;

	public TimerADS tads;

	/// <summary>
	/// Active while the book page is below 4 and also after entering more games.
	/// </summary>
	public GameObject nextCol;

	void Start () { 
		// Sets time back to normal speed, whatever value it had before this scene.
		Time.timeScale = 1;
		Hide_all_butt ();
		anim_ca = c_a_m_.GetComponent<Animator> ();
		// GetInt returns 0 for a missing key, so a first run starts with car 0.
		cur_car_load_ = PlayerPrefs.GetInt ("Select_car");
	}

	/// <summary>
	/// For each collider the equal and not-equal tests are exclusive, so on a hit exactly one text
	/// of each pair is visible.
	/// </summary>
	void Update () {
		RaycastHit hit;

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		// When the ray hits nothing, no text is changed and the last highlight stays as it was.
		if (Physics.Raycast (ray, out hit)) {
			if (hit.collider == one_url) {
				text_url_one [0].SetActive (false);
				text_url_one [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					Open_url_one ();
				}
			}
			if (hit.collider != one_url) {
				text_url_one [0].SetActive (true);
				text_url_one [1].SetActive (false);
			}
			if (hit.collider == two_url) {
				text_url_two [0].SetActive (false);
				text_url_two [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					Open_url_two ();
				}
			}
			if (hit.collider != two_url) {
				text_url_two [0].SetActive (true);
				text_url_two [1].SetActive (false);
			}
			if (hit.collider == tree_url) {
				text_url_tree [0].SetActive (false);
				text_url_tree [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					Open_url_three ();
				}
			}
			if (hit.collider != tree_url) {
				text_url_tree [0].SetActive (true);
				text_url_tree [1].SetActive (false);
			}
			if (hit.collider == for_url) {
				text_url_for [0].SetActive (false);
				text_url_for [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					Open_url_four ();
				}
			}
			if (hit.collider != for_url) {
				text_url_for [0].SetActive (true);
				text_url_for [1].SetActive (false);
			}

			if (hit.collider == col_play) {
				obj_text_play [0].SetActive (false);
				obj_text_play [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					// Only the number written to "move" differs between these buttons; the
					// Animator decides what it does.
					anim_ca.SetInteger ("move", 3);
				}
			}
			if (hit.collider != col_play) {
				obj_text_play [0].SetActive (true);
				obj_text_play [1].SetActive (false);
			}
			if (hit.collider == col_play_back) {
				obj_text_play_back [0].SetActive (false);
				obj_text_play_back [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					anim_ca.SetInteger ("move", 4);
				}
			}
			if (hit.collider != col_play_back) {
				obj_text_play_back [0].SetActive (true);
				obj_text_play_back [1].SetActive (false);
			}
			if (hit.collider == col_garage) {
				obj_text_garage [0].SetActive (false);
				obj_text_garage [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					anim_ca.SetInteger ("move", 1);
					// Enables BoxHitScr on this same object as well as moving the camera.
					gameObject.GetComponent<BoxHitScr> ().enabled = true;
				}
			}
			if (hit.collider != col_garage) {
				obj_text_garage [0].SetActive (true);
				obj_text_garage [1].SetActive (false);
			}
			if (hit.collider == col_setting) {
				obj_text_setting [0].SetActive (false);
				obj_text_setting [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					// Application.Quit has no effect inside the editor.
					Application.Quit ();
				}
			}
			if (hit.collider != col_setting) {
				obj_text_setting [0].SetActive (true);
				obj_text_setting [1].SetActive (false);
			}
			if (hit.collider == col_setting_back) {
				obj_text_setting_back [0].SetActive (false);
				obj_text_setting_back [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					anim_ca.SetInteger ("move", 8);
				}
			}
			if (hit.collider != col_setting_back) {
				obj_text_setting_back [0].SetActive (true);
				obj_text_setting_back [1].SetActive (false);
			}

			if (hit.collider == col_moreGames) {
				obj_text_moreGames [0].SetActive (false);
				obj_text_moreGames [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					anim_ca.SetInteger ("move", 5);
					// Entering more games resets the book to page 0, clears p_, hides every start
					// button and re-enables nextCol, so paging starts fresh.
					s_book.GetComponent<MegaBookBuilder> ().page = 0;
					nextCol.SetActive (true);
					p_ = 0;
					Hide_all_butt ();
				}
			}
			if (hit.collider != col_moreGames) {
				obj_text_moreGames [0].SetActive (true);
				obj_text_moreGames [1].SetActive (false);
			}
			if (hit.collider == col_moreGames_back) {
				obj_text_moreGames_back [0].SetActive (false);
				obj_text_moreGames_back [1].SetActive (true);
				if (Input.GetMouseButtonDown (0)) {
					anim_ca.SetInteger ("move", 6);
					s_book.GetComponent<MegaBookBuilder> ().page = 0;
					nextCol.SetActive (true);
					p_ = 0;
					Hide_all_butt ();
				}
			}
			if (hit.collider != col_moreGames_back) {
				obj_text_moreGames_back [0].SetActive (true);
				obj_text_moreGames_back [1].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Used both on start and before showing a single button, so at most one start button is
	/// visible.
	/// </summary>
	public void Hide_all_butt(){
		obj_butt_start [0].SetActive (false);
		obj_butt_start [1].SetActive (false);
		obj_butt_start [2].SetActive (false);
		obj_butt_start [3].SetActive (false);
		obj_butt_start [4].SetActive (false);
	}

	public void View_current_button(){
		// The page is cast to int and used directly as an index. For example, page 4 shows element
		// 4 and hides nextCol, while page 3 shows element 3 and keeps it active.
		p_ = (int) s_book.GetComponent <MegaBookBuilder>().page;
		Hide_all_butt ();
		obj_butt_start [p_].SetActive (true);
		if (p_ >= 4) {
			nextCol.SetActive (false);
		} 
		if (p_ < 4) {
			nextCol.SetActive (true);
		}
	}

	/// <summary>
	/// Stores the level before the camera moves, so "current_level" is set even if the player
	/// leaves from the car screen.
	/// </summary>
	public void Mov_cam_to_select_car(){
		Hide_all_butt ();
		anim_ca.SetInteger ("move", 1);
		PlayerPrefs.SetInt ("current_level", cur_lvl_load_);
	}
	public void Mov_cam_to_select_lvl(){
		obj_butt_start [cur_lvl_load_ + 1].SetActive (true);
		anim_ca.SetInteger ("move", 2);
		PlayerPrefs.SetInt ("current_level", cur_lvl_load_);
		// Also calls Save_time on the TimerADS reference.
		tads.Save_time ();
		Debug.Log ("tads.Save_time ();");
	}
	public void Mov_cam_to_load(){
		anim_ca.SetInteger ("move", 11);
	}

	/// <summary>
	/// These setters only record the choice; nothing loads until Select_car_selected.
	/// </summary>
	public void Select_car_classic(){
		PlayerPrefs.SetInt ("Select_car", 0);
		cur_car_load_ = 0;
	}
	public void Select_car_Pickup(){
		PlayerPrefs.SetInt ("Select_car", 1);
		cur_car_load_ = 1;
	}
	public void Select_car_sport(){
		PlayerPrefs.SetInt ("Select_car", 2);
		cur_car_load_ = 2;
	}
	public void Select_car_selected(){
		// Writes the current choice again, so a value loaded in Start is kept, then loads scene
		// cur_scen_ by build index.
		PlayerPrefs.SetInt ("Select_car", cur_car_load_);
		SceneManager.LoadScene (cur_scen_);
	}
	/// <summary>
	/// Each of these opens a fixed external page through the platform's URL handler.
	/// </summary>
	public void Open_url_one(){
		Application.OpenURL ("http://moregames.example/page-000000/RussianCarDriverHD/");
	}
	public void Open_url_two(){
		Application.OpenURL ("http://moregames.example/page-000000/flChess/");
	}
	public void Open_url_three(){
		Application.OpenURL ("http://moregames.example/page-000000/ArenaInRuinedCity4/");
	}
	public void Open_url_four(){
		Application.OpenURL ("http://moregames.example/page-000000/BaseDune/");
	}
}

/*
 * Sets up a parking level from PlayerPrefs. Awake reads the level index and the chosen car,
 * activates the matching level, car and enemy objects, and finds the Start-tagged object. Start
 * then places the car there and copies the level's timer, next scene, pizza flag and mode into
 * other components. Progress for each level is kept under "cur_sta_lvl_id" plus the index, and
 * finishing a level writes 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class parking_lvl_manager : MonoBehaviour
{
public GameObject[] lvl_obj;
public int[] statuse_lvl;
public int cur_statuse_lvl;
public int next_statuse_lvl;
public int cur_lvl_load;
public int next_lvl_load;
public GameObject Player_obj;
public GameObject Start_obj;
public Manager_parking Mn_par;

public GameObject[] cars_;
public int current_car_;


public GameObject[] car_enamy_lvl;
public time_game t_game;

public int Scene_next;
public int need_pizza_;
public int c_mode;

    void Awake()
    {
        f_awake_my();
    }
void Start()
    {
// Relies on Awake having set current_car_ and Start_obj first.
funk_trans_pl_new_level();

t_game.min_ = lvl_obj[cur_lvl_load].GetComponent<time_lvl_obj>().L_minuts ;
t_game.sec_2 = lvl_obj[cur_lvl_load].GetComponent<time_lvl_obj>().L_sec_2 ;
t_game.sec_1 = lvl_obj[cur_lvl_load].GetComponent<time_lvl_obj>().L_sec_1 ;
Scene_next=lvl_obj[cur_lvl_load].GetComponent<time_lvl_obj>().id_next_scene;
need_pizza_=lvl_obj[cur_lvl_load].GetComponent<time_lvl_obj>().need_pizza;

if(need_pizza_==0){cars_[current_car_].GetComponent<obj_pizzaa>().Unview_p();}
if(need_pizza_==1){cars_[current_car_].GetComponent<obj_pizzaa>().view_p();}

c_mode=lvl_obj[cur_lvl_load].GetComponent<time_lvl_obj>().cur_mode_;
Mn_par.cur_mode_game=c_mode;

    }
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A missing cur_lvl_id reads as 0. The same index selects from lvl_obj and car_enamy_lvl, so
    /// both arrays need an entry per level.
    /// </summary>
    public void f_awake_my(){
        //0)get statuse
   cur_lvl_load=PlayerPrefs.GetInt("cur_lvl_id");
     //0)init lvl
    lvl_obj[cur_lvl_load].SetActive(true);   


Start_obj=GameObject.FindGameObjectWithTag("Start");   

//0)init for Player
current_car_=PlayerPrefs.GetInt("Select_car");
cars_[current_car_].SetActive(true);


car_enamy_lvl[cur_lvl_load].SetActive(true);  
view_cur_statuse();  
    }

public void funk_trans_pl_new_level(){
Player_obj=cars_[current_car_];
Player_obj.transform.position=Start_obj.transform.position;
// Keeps only the start point's yaw, so the car stands level even if the marker is tilted.
Player_obj.transform.rotation=Quaternion.Euler(0f,Start_obj.transform.eulerAngles.y,0f);
    }

public void view_cur_statuse(){
cur_statuse_lvl=PlayerPrefs.GetInt("cur_sta_lvl_id"   +cur_lvl_load);

// A never-saved level reads as 0 and is stored as 1; values other than 0, 1 and 2 are left
// unwritten.
if(cur_statuse_lvl==0){cur_statuse_lvl=1;PlayerPrefs.SetInt("cur_sta_lvl_id"   +cur_lvl_load,1);}

if(cur_statuse_lvl==1){cur_statuse_lvl=1;PlayerPrefs.SetInt("cur_sta_lvl_id"   +cur_lvl_load,1);}


if(cur_statuse_lvl==2){cur_statuse_lvl=2;PlayerPrefs.SetInt("cur_sta_lvl_id"   +cur_lvl_load,2);}

            }
public void view_now_statuse(){
cur_statuse_lvl=2;
PlayerPrefs.SetInt("cur_sta_lvl_id"   +cur_lvl_load,2);



// For level 4 this reads and normalises key cur_sta_lvl_id5, so the following level becomes at
// least 1.
next_statuse_lvl=PlayerPrefs.GetInt("cur_sta_lvl_id"   +(cur_lvl_load+1));
if(next_statuse_lvl==0){next_statuse_lvl=1;PlayerPrefs.SetInt("cur_sta_lvl_id"   +(cur_lvl_load+1),1);}
if(next_statuse_lvl==1){next_statuse_lvl=1;PlayerPrefs.SetInt("cur_sta_lvl_id"   +(cur_lvl_load+1),1);}
if(next_statuse_lvl==2){next_statuse_lvl=2;PlayerPrefs.SetInt("cur_sta_lvl_id"   +(cur_lvl_load+1),2);}

PlayerPrefs.SetInt("cur_sta_lvl_id"   +cur_lvl_load,2);
Debug.Log("cur_statuse_ "+ cur_statuse_lvl);
            }
public void funk_next_levle_bild(){PlayerPrefs.SetInt("cur_lvl_id",cur_lvl_load+1);SceneManager.LoadScene(Scene_next,LoadSceneMode.Single);}
}

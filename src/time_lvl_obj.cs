using UnityEngine;

/// <summary>
/// Settings of one level object, read by parking_lvl_manager: the level's time as m:ss (minutes,
/// tens and units of seconds), the scene that follows it, the pizza flag (0 or 1) and the mode 0
/// to 4.
/// </summary>
public class time_lvl_obj : MonoBehaviour
{
    public int L_minuts;
    public int L_sec_2;
    public int L_sec_1;
    public int id_next_scene;
    public int need_pizza;
    public int cur_mode_;
}

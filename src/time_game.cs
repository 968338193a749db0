using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's countdown, shown as m:ss, e.g. 2:05. It counts in scaled time while enabled; at
/// 0:00 it ends the game through Manager_parking, which also stops it.
/// </summary>
public class time_game : MonoBehaviour
{
    public int min_;
    public int sec_2;
    public int sec_1;
    public float t_sec;
    public Text txt_time;

    // Update is called once per frame
    void Update()
    {
        t_sec += Time.deltaTime;
        if (t_sec >= 1)
        {
            t_sec -= 1;
            f_tick();
        }
        txt_time.text = "" + min_ + ":" + sec_2 + sec_1;
    }

    void f_tick()
    {
        if (sec_1 > 0) { sec_1--; }
        else if (sec_2 > 0) { sec_2--; sec_1 = 9; }
        else if (min_ > 0) { min_--; sec_2 = 5; sec_1 = 9; }

        if (min_ == 0 && sec_2 == 0 && sec_1 == 0)
        {
            GameObject.FindGameObjectWithTag("GM").GetComponent<Manager_parking>().F_GameOver_call();
        }
    }
}

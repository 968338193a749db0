/*
 * Each time a collider tagged Player_trigger enters this ball, it counts the touch and has the
 * object tagged GM raise its on-screen touch count.
 */
using UnityEngine;

public class Ball_scr : MonoBehaviour
{
    public int cur_click;
    public GameObject GM;
    // Use this for initialization
    void Start()
    {
        // Looked up once at Start, so the first object tagged GM must carry a Manager_parking
        // component when a touch happens.
        GM = GameObject.FindGameObjectWithTag("GM");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player_trigger")
        {
            cur_click++;
            Debug.Log("Ball_click");

            GM.GetComponent<Manager_parking>().view_ball_toch();
        }
    }
}

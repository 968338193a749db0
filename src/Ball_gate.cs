/*
 * Counts trigger entries into this object separately for colliders tagged Ball and for colliders
 * tagged Player_trigger; the two public counters are only ever incremented.
 */
using UnityEngine;

public class Ball_gate : MonoBehaviour
{
    public int cur_tch_bl;
    public int cur_tch_pl;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Ball")
        {
            Debug.Log("Ball_enter");
            cur_tch_bl++;
        }

        if (other.tag == "Player_trigger")
        {
            Debug.Log("Player_enter");
            cur_tch_pl++;
        }
    }
}

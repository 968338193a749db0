/*
 * When a Player-tagged collider enters, adds a check to CheckLevelMan, then activates next_point
 * and destroys hudy_ and this object; OnTriggerExit does nothing.
 */
using UnityEngine;

public class parking_out : MonoBehaviour
{public GameObject manager_p;
public GameObject hudy_;
public GameObject next_point;
public CheckLevelMan cLVLm;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

void OnTriggerEnter (Collider other)		
{
                                if (other.tag == "Player") {
cLVLm.Add_check();
Destroy_my();
                       
                            }
}
void OnTriggerExit (Collider other)		
{
                                if (other.tag == "Player") {
                                }
}
   /// <summary>
   /// Public, so it can also be called without the trigger, which skips Add_check.
   /// </summary>
   public void Destroy_my(){    
    next_point.SetActive(true);                    
    Destroy(hudy_);Destroy(this.gameObject);
    }
}

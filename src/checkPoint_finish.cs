using UnityEngine;

public class checkPoint_finish : MonoBehaviour
{public GameObject manager_p;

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
                                    // manager_p must carry a Manager_parking.
                                    manager_p.GetComponent<Manager_parking>().funk_Finish();
                                        // Destroying the trigger means the finish fires only once.
                                        Destroy(this.gameObject);
                                            
                                        }
                    }
}

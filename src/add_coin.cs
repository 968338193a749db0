using UnityEngine;

public class add_coin : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		
	}
	
	// Update is called once per frame
	void Update()
    {
		
	}
    void OnTriggerEnter (Collider other){

        if (other.tag == "Player")
        {
            // Needs an object tagged Money_level holding MoneyLevelMan, or this call throws.
            GameObject View_mone_m_ = GameObject.FindGameObjectWithTag("Money_level");
            View_mone_m_.GetComponent<MoneyLevelMan>().F_add_m();

            Destroy(this.gameObject);
        }

    }
}

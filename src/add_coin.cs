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
            GameObject money_level = GameObject.FindGameObjectWithTag("Money_level");
            money_level.GetComponent<MoneyLevelMan>().F_add_m();

            Destroy(this.gameObject);
        }

    }
}

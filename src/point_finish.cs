using UnityEngine;

public class point_finish : MonoBehaviour
{public GameObject man_;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

void OnTriggerEnter(Collider other)
{
        // Reacts to "Player_trigger", not "Player", and only logs.
        if (other.tag=="Player_trigger"){

  Debug.Log("Finish");  
}
}
}

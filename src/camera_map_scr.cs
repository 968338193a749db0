using UnityEngine;

public class camera_map_scr : MonoBehaviour
{
	public GameObject pl_trans;
	// Use this for initialization
	void Start () {
        pl_trans = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Height stays fixed at 80, so only the player's X and Z move this camera.
        gameObject.transform.position = new Vector3(pl_trans.transform.position.x, 80, pl_trans.transform.position.z);
        gameObject.transform.rotation = Quaternion.Euler (new Vector3(90, pl_trans.transform.eulerAngles.y, 0));
	}
}

/*
 * Shows the player's place out of two by comparing, every frame, the straight-line distances of
 * the player and of the rival object to the finish object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuelLevelMan : MonoBehaviour
{
	public GameObject finish_p;
	public GameObject pla_;
	public float DiST_pla_;

	public GameObject wayPo_;

	public GameObject Ena_;
	public float DiST_Ena_;

    public int cur_pos;

    public Text text_pos;


    void Awake()
    {
		wayPo_.SetActive(true);
	}
	
	// Use this for initialization
	void Start ()
    {
		pla_ = GameObject.FindGameObjectWithTag("Player");
		Ena_.SetActive (true);
    text_pos.text = ""+cur_pos + "/2";
	}
	
	// Update is called once per frame
	void Update ()
    {
		DiST_pla_ = Vector3.Distance (pla_.transform.position, finish_p.transform.position);
		DiST_Ena_ = Vector3.Distance (Ena_.transform.position, finish_p.transform.position);

        // The shorter distance wins first place; on an exact tie neither branch runs and cur_pos
        // keeps its previous value, which starts at the Inspector value shown by Start.
        if(DiST_pla_ < DiST_Ena_)
        {
            cur_pos = 1;
        }

        if (DiST_pla_ > DiST_Ena_)
        {
            cur_pos = 2;
        }

    text_pos.text = ""+cur_pos + "/2";

    }
}

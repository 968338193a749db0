using UnityEngine;

/// <summary>
/// Only stores two inspector values; it runs no code of its own.
/// </summary>
public class LOadNextLevler : MonoBehaviour
{
	public int next_scen_load;
	public int next_level_load;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}

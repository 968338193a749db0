using UnityEngine;

/// <summary>
/// Empty component: adding or removing it changes nothing at runtime.
/// </summary>
public class DuelManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

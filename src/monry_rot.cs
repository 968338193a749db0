/*
 * A MonoBehaviour whose Start and Update have empty bodies.
 */
using UnityEngine;

public class monry_rot : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
}

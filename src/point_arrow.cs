using UnityEngine;

/// <summary>
/// Turns arrow_im toward points_ every frame, using the point's x and z.
/// </summary>
public class point_arrow : MonoBehaviour
{
public Transform arrow_im;
public Transform points_;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
Vector3 target = new Vector3(points_.position.x,arrow_im.position.y,points_.position.z);
arrow_im.LookAt(target);
    }
}

using UnityEngine;

/// <summary>
/// The pizza that a player car carries in pizza levels.
/// </summary>
public class obj_pizzaa : MonoBehaviour
{
    public GameObject pizza_;

    public void view_p()
    {
        pizza_.SetActive(true);
    }

    public void Unview_p()
    {
        pizza_.SetActive(false);
    }
}

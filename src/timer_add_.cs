using UnityEngine;

/// <summary>
/// The "+money" popup of Manager_parking.view_add_money: view_anim starts its animation, and
/// t_view counts the seconds it is shown while enabled.
/// </summary>
public class timer_add_ : MonoBehaviour
{
    public float t_view;
    public Animator anim_view;

    // Update is called once per frame
    void Update()
    {
        t_view += Time.deltaTime;
    }

    public void view_anim()
    {
        anim_view.SetInteger("AM", 1);
    }
}

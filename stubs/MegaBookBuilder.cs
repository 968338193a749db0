// Stand-in for the page-turning book asset of the menu: only its page, which the host turns and
// Scr_menu_paga reads and sets.
using UnityEngine;

public class MegaBookBuilder : MonoBehaviour
{
    public float page;
}

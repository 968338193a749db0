using UnityEngine;
using UnityEngine.UI;

public class CheckLevelMan : MonoBehaviour
{
    public Text txt_check;
    public int cur_check;
    public int all_check;

    // Start is called before the first frame update
    void Start()
    {
        txt_check.text = "" + cur_check + "/" + all_check;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Has no upper bound: further calls pass all_check, for example showing 4/3.
    /// </summary>
    public void Add_check()
    {
        cur_check++;
        txt_check.text = "" + cur_check + "/" + all_check;
    }
}

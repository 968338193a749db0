using System;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Shows progress as "cur_add/cur_max", e.g. "3/5".
/// </summary>
public class MoneyLevelMan : MonoBehaviour
{public GameObject ico_money;
public Text txt_money_give;
public int cur_add;
public int cur_max;
 
    // Start is called before the first frame update
    void Start()
    {
        txt_money_give.text = String.Empty + cur_add + "/" + cur_max;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
   /// <summary>
   /// There is no upper bound, so cur_add can pass cur_max.
   /// </summary>
   public void F_add_m(){
    cur_add=cur_add+1;
    txt_money_give.text = String.Empty + cur_add + "/" + cur_max;
    
    }
}

using System;
using UnityEngine;

public class Chenge_camo : MonoBehaviour
{
    public Material mat_auto;
    public Texture[] tex_auto;
    public int Cur_tex_auto;

    // Start is called before the first frame update
    void Start()
    {
        // Int Range excludes 3, giving 0 to 2; tex_auto needs three entries.
        Cur_tex_auto = UnityEngine.Random.Range(0, 3);
        mat_auto.mainTexture = tex_auto[Cur_tex_auto];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class Load_null_scene : MonoBehaviour
{
    float t_load;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counting at double speed reaches 5 after 2.5 scaled seconds, then loads scene 1.
        t_load += Time.deltaTime*2;
        if (t_load > 5)
        {
            SceneManager.LoadScene(1);
            this.enabled = false;
        }
    }
}

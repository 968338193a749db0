// Stand-in for the car controller asset: the player car's controller, whose engine the game can
// kill, and the rival's AI driver, which the game only enables. No car is driven here; the host
// moves the cars.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool engine_running = true;

    public void KillEngine()
    {
        engine_running = false;
    }
}

public class RCC_AICarController : MonoBehaviour
{
}

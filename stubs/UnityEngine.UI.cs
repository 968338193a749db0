// Stand-in for Unity's UI (namespace UnityEngine.UI): the Text that the game's HUD and panels show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

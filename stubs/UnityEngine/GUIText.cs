// Stand-in for the engine's GUIText: text on the screen.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text = string.Empty;
    }
}

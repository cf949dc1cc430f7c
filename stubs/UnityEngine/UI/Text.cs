// Stand-in for the engine's UI Text: a label on the canvas.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }
}

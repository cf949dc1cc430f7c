// Stand-in for the engine's UI Image: a picture on the canvas, filled to fillAmount.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}

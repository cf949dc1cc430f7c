// Stand-in for the engine's GUITexture: a picture on the screen, placed by the object's position
// in viewport units (0 to 1) plus its pixel inset.
namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Color color = Color.gray;
        public Rect pixelInset;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }
}

// Stand-in for the engine's SpriteRenderer: a sprite and its colour.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}

// Stand-in for the engine's Camera: a plain straight-ahead projection. A screen point lies on the
// plane through the camera, orthographicSize * 2 world units from the bottom of the screen to the
// top, and its ray runs along world z.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first active, enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Runtime.objects)
                {
                    if (g.tag != "MainCamera" || !Runtime.InScene(g) || !g.activeInHierarchy) continue;
                    Camera c = g.GetComponent<Camera>();
                    if (c && c.enabled) return c;
                }
                return null;
            }
        }

        float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float u = UnitsPerPixel;
            return transform.position + new Vector3((position.x - Screen.width / 2f) * u, (position.y - Screen.height / 2f) * u, position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
        }

        /// <summary>The screen point whose ray passes through the world point; the host aims taps with it.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float u = UnitsPerPixel;
            return new Vector3(d.x / u + Screen.width / 2f, d.y / u + Screen.height / 2f, d.z);
        }
    }
}

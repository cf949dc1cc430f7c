// Stand-in for the engine's WWW download: no network here; the texture of a URL is a blank
// texture named after the URL, ready a frame after the download starts.
namespace UnityEngine
{
    public class WWW
    {
        readonly string address;

        public WWW(string url) { address = url; }

        public Texture2D texture { get { return new Texture2D { name = address }; } }
    }
}

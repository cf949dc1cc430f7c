// Stand-in for the engine's Application: level loads happen at the end of the frame and build
// the scene the host registered under that name; opened URLs are remembered for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        internal static readonly List<string> openedUrls = new List<string>();

        public static string loadedLevelName { get; internal set; } = string.Empty;

        public static void LoadLevel(string name) { Runtime.pendingLevel = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return new AsyncOperation();
        }

        public static void OpenURL(string url) { openedUrls.Add(url); }
    }
}

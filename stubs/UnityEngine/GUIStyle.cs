// Stand-in for the engine's GUIStyle: how an immediate-mode GUI control looks.
namespace UnityEngine
{
    public class GUIStyle
    {
    }
}

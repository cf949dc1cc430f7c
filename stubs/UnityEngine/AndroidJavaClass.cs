// Stand-in for the engine's AndroidJavaClass: a Java class on Android, which this machine is not.
namespace UnityEngine
{
    public class AndroidJavaClass
    {
    }
}

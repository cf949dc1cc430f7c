// Stand-in for the engine's YieldInstruction: what a coroutine may yield.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}

// Stand-in for the engine's AsyncOperation: what LoadLevelAsync returns; the level loads at the
// end of the frame.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }
}

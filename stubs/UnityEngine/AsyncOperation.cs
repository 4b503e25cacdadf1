// Stand-in for the Unity engine: AsyncOperation, what a coroutine waits on for a background load.
// Nothing loads in the background here: an operation is done when it is handed out.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }
}

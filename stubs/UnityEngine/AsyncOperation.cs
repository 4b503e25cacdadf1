// Stand-in for the Unity engine: AsyncOperation, what a coroutine waits on for a background load.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

// Stand-in for the Unity engine: namespaces the game names only in using directives
// (a namespace exists for the compiler only when a type lives in it).
namespace UnityEditor
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.UI
{
    internal static class NamespaceMarker
    {
    }
}

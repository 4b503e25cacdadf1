// Stands in for the Unity engine: Font, a font asset; nothing is rendered with it.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}

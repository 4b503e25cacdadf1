// Stand-in for the Unity engine: the scene-loading part of Application. Scenes are not shipped:
// the host registers the code that builds each scene (PlayerLoop.RegisterScene); a load takes effect at the end of the frame, when every root
// object not kept by DontDestroyOnLoad is destroyed and the scene's builder runs.
namespace UnityEngine
{
    public partial class Application
    {
        public static void LoadLevel(string name) => PlayerLoop.RequestScene(name);
    }
}

// Stands in for the Unity engine: the immediate-mode GUI and Gizmos. Nothing is drawn and no
// GUI button is ever clicked; the styles and gizmo settings the game sets are kept.
namespace UnityEngine
{
    public class GUIContent
    {
        public static GUIContent none { get { return new GUIContent(""); } }

        public GUIContent(string text) { this.text = text; }

        public string text { get; set; }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
    }

    public class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();

        public static bool Button(Rect position, string text) { return false; }

        public static void Box(Rect position, GUIContent content) { }
    }

    public class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}

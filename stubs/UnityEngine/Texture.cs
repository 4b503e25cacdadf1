// Stands in for the Unity engine: Texture and Texture2D. Nothing is drawn: a Texture2D keeps its
// size; the pixels the game sets go nowhere.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            base.width = width;
            base.height = height;
        }

        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }
}

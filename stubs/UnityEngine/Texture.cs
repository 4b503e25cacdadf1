// Stands in for the Unity engine: Texture and Texture2D. Nothing is drawn: a Texture2D keeps its
// size and the pixels the game sets.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            base.width = width;
            base.height = height;
            m_Pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                m_Pixels[y * width + x] = color;
            }
        }

        public void Apply()
        {
        }
    }
}

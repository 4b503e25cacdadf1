// Stands in for the Unity engine: Shader and Material. Nothing is drawn: a material keeps its
// shader, render queue and main texture; the colours and numbers the game sets go nowhere.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>The shader of that name (every shader exists here).</summary>
        public static Shader Find(string name)
        {
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            mainTexture = source.mainTexture;
        }

        public Shader shader { get; set; }

        public int renderQueue { get; set; } = -1;

        public Texture mainTexture { get; set; }

        public void SetColor(string name, Color value) { }

        public void SetFloat(string name, float value) { }
    }
}

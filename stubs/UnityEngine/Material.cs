// Stands in for the Unity engine: Shader and Material. Nothing is drawn: a material keeps its
// shader and the properties the game sets, and hands them back.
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
        private Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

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
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
        }

        public Shader shader { get; set; }

        public int renderQueue { get; set; } = -1;

        public Texture mainTexture
        {
            get { Texture t; return m_Textures.TryGetValue("_MainTex", out t) ? t : null; }
            set { m_Textures["_MainTex"] = value; }
        }

        public void SetColor(string name, Color value) { m_Colors[name] = value; }

        public Color GetColor(string name)
        {
            Color c;
            return m_Colors.TryGetValue(name, out c) ? c : Color.white;
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public float GetFloat(string name)
        {
            float f;
            return m_Floats.TryGetValue(name, out f) ? f : 0f;
        }
    }
}

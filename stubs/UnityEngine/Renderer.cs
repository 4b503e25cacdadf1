// Stands in for the Unity engine: Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer,
// TrailRenderer). Nothing is drawn: a renderer keeps its materials and
// flags. Like the engine, "material"/"materials" hand out the renderer's own copies of the shared
// materials; a renderer starts with one default material.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_Materials = { new Material(Shader.Find("Standard")) };
        private bool m_Instanced;

        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
        }

        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    for (int i = 0; i < m_Materials.Length; i++)
                    {
                        if (m_Materials[i] != null)
                        {
                            Material copy = new Material(m_Materials[i]);
                            copy.name = m_Materials[i].name + " (Instance)";
                            m_Materials[i] = copy;
                        }
                    }
                    m_Instanced = true;
                }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = value ?? new Material[0]; m_Instanced = true; }
        }

        public Material material
        {
            get { Material[] all = materials; return all.Length > 0 ? all[0] : null; }
            set { materials = new Material[] { value }; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }
}

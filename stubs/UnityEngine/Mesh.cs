// Stands in for the Unity engine: Mesh and MeshFilter. Nothing is drawn: a mesh keeps the
// vertices, triangles, uvs and colours the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];

        public void SetVertices(List<Vector3> inVertices)
        {
            vertices = inVertices.ToArray();
        }

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
            uv2 = new Vector2[0];
            colors = new Color[0];
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }

        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null)
                {
                    sharedMesh = new Mesh();
                }
                return sharedMesh;
            }
            set { sharedMesh = value; }
        }
    }
}

// Stands in for the Unity engine: Collider, BoxCollider and Collider2D. There is no physics
// world: a collider keeps its shape and flags.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        // Serialized under Unity's names, so that a prefab or scene file can give the box its shape.
        private Vector3 m_Center;
        private Vector3 m_Size = new Vector3(1f, 1f, 1f);

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }
    }

    public class Collider2D : Behaviour
    {
    }
}

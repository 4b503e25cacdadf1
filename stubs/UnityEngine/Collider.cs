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
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
    }

    public class Collider2D : Behaviour
    {
    }
}

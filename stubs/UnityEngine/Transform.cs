// Stand-in for the Unity engine: Transform, the position, rotation and scale of a GameObject and its
// place among its parent's children. World values are computed through the parent chain.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A tree of transforms. Each node keeps its local position, rotation and scale, a parent link
    /// and an ordered list of children. World values are rebuilt on every read by walking up the
    /// parent chain, where each level applies scale, then rotation, then offset. SetParent moves
    /// the node from one children list to another and refuses a parent that lies below it. With
    /// worldPositionStays, it recomputes the local values so the world ones hold. Div makes any
    /// division by a zero scale give 0.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentInternal;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 m_LocalPosition = Vector3.zero;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        // ---- hierarchy ----
        public Transform parent
        {
            get => parentInternal;
            set => SetParent(value, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentInternal)) return;
            for (Transform t = parent; t != null; t = t.parentInternal)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot set the parent: it is a child of this transform."); return; }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            parentInternal?.children.Remove(this);
            parentInternal = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            attachedTo.ApplyActive();
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentInternal != null) t = t.parentInternal;
                return t;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        /// <summary>
        /// Unity's Find returns null for a name it cannot find. This stub does that only on
        /// ordinary objects: on a placeholder object it creates each missing child along the path.
        /// </summary>
        public Transform Find(string name) => FindPath(name, attachedTo.isPlaceholder);
        public Transform FindChild(string name) => Find(name);

        // Finds a child by name or by a "a/b/c" path; on a placeholder the missing children are made.
        internal Transform FindPath(string path, bool create)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform child in current.children)
                    if (child.attachedTo.name == part) { next = child; break; }
                if (next == null)
                {
                    if (!create) return null;
                    next = Placeholders.NewChild(current, part);
                }
                current = next;
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }

        // ---- local values ----
        public Vector3 localPosition
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Quaternion localRotation
        {
            get => m_LocalRotation;
            set => m_LocalRotation = value;
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        public Vector3 localEulerAngles
        {
            get => m_LocalRotation.eulerAngles;
            set => m_LocalRotation = Quaternion.Euler(value);
        }

        // ---- world values ----
        public Vector3 position
        {
            get => parentInternal == null ? m_LocalPosition : parentInternal.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = parentInternal == null ? value : parentInternal.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentInternal == null ? m_LocalRotation : parentInternal.rotation * m_LocalRotation;
            set => m_LocalRotation = parentInternal == null ? value : Quaternion.Inverse(parentInternal.rotation) * value;
        }

        public Vector3 lossyScale => parentInternal == null ? m_LocalScale : Vector3.Scale(parentInternal.lossyScale, m_LocalScale);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = m_LocalRotation * Vector3.Scale(m_LocalScale, position) + m_LocalPosition;
            return parentInternal == null ? p : parentInternal.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = parentInternal == null ? position : parentInternal.InverseTransformPoint(position);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Div(p.x, m_LocalScale.x), Div(p.y, m_LocalScale.y), Div(p.z, m_LocalScale.z));
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                Vector3 s = m_LocalScale;
                Matrix4x4 inverse = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Div(1f, s.x), Div(1f, s.y), Div(1f, s.z)))
                    * Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(m_LocalRotation), Vector3.one)
                    * Matrix4x4.TRS(-m_LocalPosition, Quaternion.identity, Vector3.one);
                return parentInternal == null ? inverse : inverse * parentInternal.worldToLocalMatrix;
            }
        }

        private static float Div(float a, float b) => b == 0f ? 0f : a / b;

        // ---- moving ----
        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);

        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1E-10f) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }
}

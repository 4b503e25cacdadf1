// Stand-in for the Unity engine: UnityEngine.Object, the base of everything the engine owns.
// A destroyed object compares equal to null (and is false as a bool), as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceID = 1;
        private int instanceID = nextInstanceID++;
        private string objectName;
        internal bool isDestroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }


        internal Object ShallowClone()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceID = nextInstanceID++;
            return copy;
        }

        public override string ToString() => (name ?? "") + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => other is Object o ? this == o : (other == null && IsNull(this));
        public override int GetHashCode() => instanceID;

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.isDestroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        // ---- Instantiate: clones like Unity (see Cloner) ----
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, default, default, false);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, default, default, false);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
            => Cloner.Clone(original, parent, instantiateInWorldSpace, default, default, false);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => Cloner.Clone(original, null, false, position, rotation, true);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
            => Cloner.Clone(original, parent, false, position, rotation, true);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Instantiate((Object)original, position, rotation);

        // ---- Destroy: takes effect at the end of the frame ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            PlayerLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) => PlayerLoop.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        // ---- Finding loaded objects (active ones, as Unity does) ----
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in FindAll(type)) return o;
            return null;
        }

        private static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in PlayerLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.components.ToArray())
                {
                    if (type.IsInstanceOfType(c) && !c.isDestroyed && (!(c is Behaviour b) || b.enabled))
                        yield return c;
                }
            }
        }
    }
}

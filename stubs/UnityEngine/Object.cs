// Stand-in for the Unity engine: UnityEngine.Object, the base of everything the engine owns.
// A destroyed object compares equal to null (and is false as a bool), as in Unity.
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
        public static Object Instantiate(Object original) => Cloner.Clone(original, default, default, false);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => Cloner.Clone(original, position, rotation, true);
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
    }
}

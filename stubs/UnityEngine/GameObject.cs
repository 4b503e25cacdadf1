// Stand-in for the Unity engine: GameObject, a named node holding a Transform and components.
// Placeholder objects (made for prefabs and art that have no file, and everything made from them)
// add a missing component that GetComponent<T> asks for.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool activeApplied;       // lifecycle state: OnEnable side of the activation has run
        internal bool isAsset;             // a loaded prefab or bundle asset: not in the scene, no lifecycle
        internal bool isPlaceholder;       // blank stand-in for missing art or prefab
        internal bool dontDestroyOnLoad;
        private Transform ownTransform;

        /// <summary>
        /// Here any int is kept as the layer, while Unity accepts only 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Here any string is kept as the tag, while Unity rejects a tag that is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            ownTransform = new Transform();
            ownTransform.attachedTo = this;
            this.components.Add(ownTransform);
            if (!asset)
            {
                PlayerLoop.Register(this);
                activeApplied = true;
            }
        }

        public Transform transform => ownTransform;
        public GameObject gameObject => this;

        public bool activeSelf => selfActive;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; t != null; t = t.parentInternal)
                    if (!t.attachedTo.selfActive) return false;
                return !isDestroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            ApplyActive();
        }

        // Runs OnEnable/Awake or OnDisable on this subtree when its state in the hierarchy changed.
        internal void ApplyActive()
        {
            if (isDestroyed) return;
            bool now = !isAsset && activeInHierarchy;
            if (now == activeApplied) return;
            activeApplied = now;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.isDestroyed)
                {
                    if (now) mb.Activate();
                    else mb.Deactivate();
                }
                if (activeApplied != now) return;
            }
            foreach (Transform child in ownTransform.children.ToArray())
                child.attachedTo.ApplyActive();
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return ownTransform;
            foreach (RequireComponent req in componentType.GetCustomAttributes<RequireComponent>(true))
            {
                // Only the first type named by each RequireComponent is added here, while Unity's
                // attribute can name up to three types and adds each of them.
                Type t = req.m_Type0;
                if (FindComponent(t) == null && !t.IsAbstract) AddComponent(t);
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.attachedTo = this;
            components.Add(c);
            if (isPlaceholder) Placeholders.Fill(c);
            if (c is MonoBehaviour mb && !isAsset)
            {
                PlayerLoop.Register(mb);
                if (activeApplied) mb.Activate();
            }
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.isDestroyed) return c;
            return null;
        }

        private Component GetOrAdd(Type type)
        {
            Component c = FindComponent(type);
            if (c == null && isPlaceholder && Placeholders.CanAdd(type)) c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetOrAdd(typeof(T));
        public Component GetComponent(Type type) => GetOrAdd(type);

        public T[] GetComponents<T>() => ToArray<T>(Collect(typeof(T), false, true, false));

        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> found = Collect(type, true, includeInactive, true);
            if (found.Count > 0) return found[0];
            if (isPlaceholder && Placeholders.CanAdd(type)) return AddComponent(type);
            return null;
        }

        public T[] GetComponentsInChildren<T>() => ToArray<T>(Collect(typeof(T), true, false, false));
        public T[] GetComponentsInChildren<T>(bool includeInactive) => ToArray<T>(Collect(typeof(T), true, includeInactive, false));

        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = ownTransform; t != null; t = t.parentInternal)
            {
                if (!t.attachedTo.activeInHierarchy) continue;
                Component c = t.attachedTo.FindComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        private List<Component> Collect(Type type, bool deep, bool includeInactive, bool firstOnly)
        {
            List<Component> list = new List<Component>();
            CollectInto(list, type, deep, includeInactive, firstOnly);
            return list;
        }

        private void CollectInto(List<Component> list, Type type, bool deep, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.isDestroyed)
                {
                    list.Add(c);
                    if (firstOnly) return;
                }
            }
            if (!deep) return;
            foreach (Transform child in ownTransform.children)
            {
                child.attachedTo.CollectInto(list, type, true, includeInactive, firstOnly);
                if (firstOnly && list.Count > 0) return;
            }
        }

        private static T[] ToArray<T>(List<Component> list)
        {
            T[] result = new T[list.Count];
            for (int i = 0; i < list.Count; i++) result[i] = (T)(object)list[i];
            return result;
        }

        // ---- messages, by method name through reflection ----
        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- finding objects in the scene ----
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in PlayerLoop.SceneObjects())
                {
                    if (go.transform.parentInternal != null || go.name != rootName || !go.activeInHierarchy) continue;
                    if (slash < 0) return go;
                    Transform t = go.transform.FindPath(path.Substring(slash + 1), false);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in PlayerLoop.SceneObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }
}

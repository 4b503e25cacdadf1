// Stand-in for the Unity engine: Instantiate. Clones a GameObject tree like Unity: new objects, the
// serialized fields of every component copied, references into the cloned tree pointed at the clones.
// Awake/OnEnable of the clones run once the whole tree is built and placed.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// CloneTree first makes every copy and records it in the map, so that field references into
    /// the tree can then be pointed at the copies.
    /// </summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation, bool setPose)
        {
            if (ReferenceEquals(original, null) || original.isDestroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (ReferenceEquals(source, null))
            {
                Object copy = original.ShallowClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            Func<Object, Object> remap = o => map.TryGetValue(o, out Object c) ? c : o;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                Component to = (Component)pair.Value;
                if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
                foreach (FieldInfo f in Serialization.Fields(from.GetType()))
                {
                    object value = f.GetValue(from);
                    // A field declared in these engine classes whose value is not an Object is set
                    // as is, so an array or class value such as Animation.clips or an
                    // AnimationCurve is shared by the original and the clone, where Unity gives
                    // the clone its own copy.
                    if (f.DeclaringType.Assembly == typeof(Object).Assembly) f.SetValue(to, value is Object o ? remap(o) : value);
                    else f.SetValue(to, Serialization.Copy(value, f.FieldType, remap, 0));
                }
            }

            Transform rt = root.transform;
            if (setPose)
            {
                rt.position = position;
                rt.rotation = rotation;
            }
            else if (source.transform.parentInternal != null)
            {
                rt.localPosition = source.transform.position;
                rt.localRotation = source.transform.rotation;
                rt.localScale = source.transform.lossyScale;
            }
            root.ApplyActive();
            return original is GameObject ? root : map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            go.activeApplied = false;
            go.selfActive = source.selfActive;
            go.layer = source.layer;
            go.tag = source.tag;
            go.isPlaceholder = source.isPlaceholder;
            map[source] = go;
            foreach (Component c in source.components)
            {
                if (c.isDestroyed) continue;
                Component copy;
                if (c is Transform t)
                {
                    copy = go.transform;
                    go.transform.localPosition = t.localPosition;
                    go.transform.localRotation = t.localRotation;
                    go.transform.localScale = t.localScale;
                }
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.attachedTo = go;
                    go.components.Add(copy);
                    if (copy is MonoBehaviour mb) PlayerLoop.Register(mb);
                }
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.attachedTo, map);
                childCopy.transform.parentInternal = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }
    }
}

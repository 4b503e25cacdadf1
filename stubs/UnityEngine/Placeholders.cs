// Stand-in for the Unity engine: placeholder objects for prefabs and art that have no file.
// Missing art is blank: a placeholder is an empty GameObject named after what was asked for. On a
// placeholder and everything made from it, GetComponent<T> adds a missing T (unless T is abstract),
// Transform.Find makes the child it asks for, and a component added there gets its unset serialized
// GameObject and Component fields filled with placeholder children named after the field.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        // How many levels of components filled inside components are made (the rest stay null).
        private const int MaxFillDepth = 3;
        private static readonly List<Type> filling = new List<Type>();

        internal static GameObject NewPrefab(string name) => new GameObject(name, true) { isPlaceholder = true };

        internal static Transform NewChild(Transform parent, string name)
        {
            GameObject go = new GameObject(name, parent.attachedTo.isAsset) { isPlaceholder = true, layer = parent.attachedTo.layer };
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        internal static bool CanAdd(Type type)
            => typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters
               && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type != typeof(Transform);

        internal static void Fill(Component component)
        {
            Type type = component.GetType();
            bool fillReferences = filling.Count < MaxFillDepth && !filling.Contains(type);
            filling.Add(type);
            try
            {
                foreach (FieldInfo f in Serialization.Fields(type))
                {
                    if (f.DeclaringType.Assembly == typeof(Object).Assembly || f.GetValue(component) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                    {
                        if (!fillReferences || filling.Contains(ft)) continue;
                        Transform child = component.transform.FindPath(f.Name, true);
                        if (ft == typeof(GameObject)) f.SetValue(component, child.gameObject);
                        else if (ft == typeof(Transform)) f.SetValue(component, child);
                        else if (CanAdd(ft) || child.gameObject.FindComponent(ft) != null) f.SetValue(component, child.gameObject.GetComponent(ft));
                    }
                    else if (!typeof(Object).IsAssignableFrom(ft))
                    {
                        f.SetValue(component, Serialization.EmptyValue(ft));
                    }
                }
            }
            finally
            {
                filling.RemoveAt(filling.Count - 1);
            }
        }
    }
}

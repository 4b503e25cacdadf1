// Stand-in for the Unity engine: which fields of a script Unity serializes (public or [SerializeField],
// not static, readonly or [NonSerialized], of a serializable type), and the values serialization
// gives a field that holds nothing (an empty string, array or list, a new [Serializable] object).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialization
    {
        private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        // The serialized fields of a script type, base classes first. Engine holder types (declared in
        // this assembly) keep all their state in fields, so all of their own fields count.
        internal static FieldInfo[] Fields(Type type)
        {
            if (cache.TryGetValue(type, out FieldInfo[] fields)) return fields;
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                 && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                chain.Insert(0, t);
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engineType ? !f.IsStatic && !f.IsLiteral : IsSerialized(f)) list.Add(f);
                }
            }
            fields = list.ToArray();
            cache[type] = fields;
            return fields;
        }

        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return IsSerializableType(f.FieldType);
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsElementType(t.GetGenericArguments()[0]);
            if (t.Assembly == typeof(Object).Assembly) return !typeof(Delegate).IsAssignableFrom(t);
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
        }

        private static bool IsElementType(Type t)
            => !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializableType(t);

        internal static bool IsSerializableClass(Type t)
            => t.IsClass && t != typeof(string) && !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
               && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(Object).Assembly && IsSerializableType(t);

        // What Unity's serialization puts in a field that holds null (null where it puts nothing).
        internal static object EmptyValue(Type t) => EmptyValue(t, 0);

        private static object EmptyValue(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t == typeof(AnimationCurve)) return new AnimationCurve();
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (!IsSerializableClass(t) || depth >= 7) return null;
            object value = New(t);
            foreach (FieldInfo f in Fields(t))
                if (f.GetValue(value) == null) f.SetValue(value, EmptyValue(f.FieldType, depth + 1));
            return value;
        }

        internal static object New(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }

        // A deep copy of a serialized value; references to engine objects go through remap.
        internal static object Copy(object value, Type type, Func<Object, Object> remap, int depth)
        {
            if (value == null) return depth < 10 && !typeof(Object).IsAssignableFrom(type) ? EmptyValue(type) : null;
            if (value is Object o) return remap(o);
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (value is Array array)
            {
                Type et = t.GetElementType();
                Array copy = Array.CreateInstance(et, array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), et, remap, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(Copy(item, et, remap, depth + 1));
                return copy;
            }
            // A value of a class declared in this assembly comes back as the same object rather
            // than a copy, so the source and the copy share it; Unity's Instantiate gives the
            // clone its own copies of serialized engine values such as an AnimationCurve.
            if (t.Assembly == typeof(Object).Assembly) return value;
            if (depth >= 10) return null;
            object result = t.IsValueType ? value : New(t);
            foreach (FieldInfo f in Fields(t))
                f.SetValue(result, Copy(f.GetValue(value), f.FieldType, remap, depth + 1));
            return result;
        }
    }
}

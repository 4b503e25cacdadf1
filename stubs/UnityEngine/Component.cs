// Stand-in for the Unity engine: Component, the base of everything attached to a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject attachedTo;

        public GameObject gameObject => attachedTo;
        public Transform transform => attachedTo?.transform;

        public override string name
        {
            get => attachedTo?.name;
            set => attachedTo.name = value;
        }

        /// <summary>
        /// On a placeholder object this can add the component it asks for, which Unity's
        /// GetComponent never does.
        /// </summary>
        public T GetComponent<T>() => attachedTo.GetComponent<T>();
        public T[] GetComponents<T>() => attachedTo.GetComponents<T>();
        public T GetComponentInChildren<T>() => attachedTo.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => attachedTo.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => attachedTo.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => attachedTo.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => attachedTo.GetComponentInParent<T>();

        public void SendMessage(string methodName) => attachedTo.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => attachedTo.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => attachedTo.SendMessage(methodName, options);
    }
}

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

        public string tag
        {
            get => attachedTo.tag;
            set => attachedTo.tag = value;
        }

        public bool CompareTag(string tag) => attachedTo.tag == tag;

        public T GetComponent<T>() => attachedTo.GetComponent<T>();
        public Component GetComponent(Type type) => attachedTo.GetComponent(type);
        public Component GetComponent(string type) => attachedTo.GetComponent(type);
        public T[] GetComponents<T>() => attachedTo.GetComponents<T>();
        public Component[] GetComponents(Type type) => attachedTo.GetComponents(type);
        public T GetComponentInChildren<T>() => attachedTo.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => attachedTo.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type) => attachedTo.GetComponentInChildren(type);
        public T[] GetComponentsInChildren<T>() => attachedTo.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => attachedTo.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type) => attachedTo.GetComponentsInChildren(type);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => attachedTo.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => attachedTo.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => attachedTo.GetComponentInParent(type);
        public T[] GetComponentsInParent<T>() => attachedTo.GetComponentsInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive) => attachedTo.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName) => attachedTo.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => attachedTo.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => attachedTo.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => attachedTo.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName) => attachedTo.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object parameter) => attachedTo.BroadcastMessage(methodName, parameter);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => attachedTo.BroadcastMessage(methodName, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => attachedTo.BroadcastMessage(methodName, parameter, options);
        public void SendMessageUpwards(string methodName) => attachedTo.SendMessageUpwards(methodName);
        public void SendMessageUpwards(string methodName, object value) => attachedTo.SendMessageUpwards(methodName, value);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => attachedTo.SendMessageUpwards(methodName, value, options);
    }
}

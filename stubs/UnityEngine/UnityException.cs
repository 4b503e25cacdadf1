// Stands in for the Unity engine: the exception the engine throws (for example when a Java
// plug-in is missing on the device).
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}

using System;
using System.Reflection;
using UnityEngine;

// A new start of the game in the same test process, as a phone starts a new process: the engine
// world emptied and every static field of the game set back to what its type initializer gives.
public static class Restart
{
    public static unsafe void Game()
    {
        PlayerLoop.Reset();
        foreach (Type type in typeof(Main).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters)
                continue;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            // Invoking a type initializer by reflection does nothing once it has run: call its code.
            if (type.TypeInitializer != null)
                ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
        }
    }
}

// Stand-in for what the Unity player's prefabs and scene objects hold beyond blank children: arrays of parts,
// components on children, row templates. Each entry runs when its component is added, before Awake.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Player
{
    /// <summary>Component type → what its prefab or scene object sets up.</summary>
    public static readonly Dictionary<Type, Action<Component>> Setups = new Dictionary<Type, Action<Component>>();

    static void Setup<T>(Action<T> setup) where T : Component => Setups[typeof(T)] = c => setup((T)c);

    /// <summary>A new child of the component's object, named name, carrying T.</summary>
    public static T Child<T>(Component parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>count children name0, name1, ... each carrying T.</summary>
    public static T[] Children<T>(Component parent, string name, int count) where T : Component
    {
        var parts = new T[count];
        for (int i = 0; i < count; i++) parts[i] = Child<T>(parent, name + i);
        return parts;
    }
}

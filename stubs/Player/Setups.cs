// Stand-in for what the Unity player's prefabs and scene objects hold beyond blank children: arrays of parts,
// components on children, row templates. Each entry runs when its component is added, before Awake.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Player
{
    /// <summary>Component type → what its prefab or scene object sets up.</summary>
    public static readonly Dictionary<Type, Action<Component>> Setups = new Dictionary<Type, Action<Component>>();

    static void Setup<T>(Action<T> setup) where T : Component => Setups[typeof(T)] = c => setup((T)c);

    /// <summary>The setups of the popups that the game scene's screens open, one method per area (Setups.Area.cs).</summary>
    public static void AddScreenSetups()
    {
        // one line per area
        BattleSetups();
        MenuSetups();
        RaidSetups();
        ShopSetups();
        MonstersSetups();
        SocialSetups();
    }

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

    /// <summary>A prefab asset carrying T (not in the scene; NGUITools.AddChild copies it in).</summary>
    public static T Template<T>() where T : Component => (T)Resources.Load(typeof(T).Name, typeof(T));

    public static FieldInfo Field(object target, string name)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        throw new MissingFieldException(target.GetType().Name, name);
    }

    public static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);

    // A reference to another object: the blank child the engine made for the field goes.
    public static void Ref(Component target, string field, object value)
    {
        FieldInfo f = Field(target, field);
        object old = f.GetValue(target);
        f.SetValue(target, value);
        GameObject blank = old is Component c ? c.gameObject : old as GameObject;
        if (blank != null && blank.name == field && blank.transform.parent == target.transform) UnityEngine.Object.DestroyImmediate(blank);
    }
}

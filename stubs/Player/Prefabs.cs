// Stand-in for the Unity player's Resources prefabs: each Resources.Load path the code uses, with its component.
using System;
using System.Collections.Generic;

public static partial class Player
{
    /// <summary>Prefab table: Resources path → the component the prefab carries (Instantiate + GetComponent&lt;T&gt;() finds it).</summary>
    public static readonly Dictionary<string, Type> Prefabs = new Dictionary<string, Type>
    {
    };

    /// <summary>Resources folders whose untyped loads are art (a blank object named after the asset).</summary>
    public static readonly List<string> ArtFolders = new List<string> { "Effects/" };
}

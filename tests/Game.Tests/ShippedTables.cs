using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

// Base of the rule tests that feed the game's table managers the shipped files of src/AssetBundles: each test
// starts on a fresh engine, so the managers (load-once singletons) read the files again.
public abstract class ShippedTables
{
    protected ShippedTables() { EngineHost.Reset(); }

    protected static TextAsset Csv(string name, [CallerFilePath] string here = "") =>
        new TextAsset(File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "..", "..", "src", "AssetBundles", name + ".csv")));
}

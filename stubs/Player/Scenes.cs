// Stand-in for the Unity player's scene files: each scene's root objects, their components and the references between them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Player
{
    /// <summary>Scene table: scene name → builder that creates the root objects (Awake runs after the builder returns).</summary>
    public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
    {
        ["Logo"] = () =>
        {
            new GameObject("CompanyLogoMain").AddComponent<CompanyLogoMain>();
            new GameObject("launch").AddComponent<launch>();
        },
        ["Patch"] = StartScenes.Patch,
        ["Title"] = StartScenes.Title,
        ["LoadingFieldlabTowerFromTitle"] = StartScenes.Loading,
        ["FieldLabTower"] = LabScene.Build,
    };
}

// Stand-in for Unity's UnityEngine.SocialPlatforms namespace: imported by the game, none of its types used.
namespace UnityEngine.SocialPlatforms
{
    internal static class NamespaceMarker { }
}

using UnityEngine;

/// <summary>
/// The friends panel of the raid screen; PopupRaid only holds it.
/// </summary>
public class UIRaidFriends : MonoBehaviour
{
}

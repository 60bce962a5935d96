using UnityEngine;

/// <summary>
/// The panel that holds the part buttons (UIRaidPart) of a normal raid; PopupRaid hides it for the
/// other raid types and for a finished raid.
/// </summary>
public class UIRaidParts : MonoBehaviour
{
}

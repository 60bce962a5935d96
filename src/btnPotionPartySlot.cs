using UnityEngine;

/// <summary>
/// Potion button over a party slot in battle; the scene sets which slot it heals.
/// </summary>
public class btnPotionPartySlot : MonoBehaviour
{
	public int partySlotNumber;
}

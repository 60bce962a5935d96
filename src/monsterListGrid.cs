/*
 * Holds inspector references to the monster slots and the token slot-opening popup.
 */
using UnityEngine;

public class monsterListGrid : MonoBehaviour
{
	[SerializeField]
	public GameObject popupOpenSlotByToken;

	[SerializeField]
	public MonsterSlot[] monsterSlot;

	private void Start()
	{
	}

	private void Update()
	{
	}
}

using UnityEngine;

/// <summary>
/// Shows the damage and heal numbers of a battle: over the party slot hit by the enemy
/// (MonsterAttack) or over the enemy hit by the party (PlayerAttack). Each number is an
/// FxAttackDamage that fades and removes itself.
/// </summary>
public class PanelBattleEffects : MonoBehaviour
{
	public enum Side
	{
		MonsterAttack,
		PlayerAttack,
	}

	[SerializeField]
	private GameObject prefFxAttackDamage;
	[SerializeField]
	private Transform transformEnemy;
	[SerializeField]
	private Transform transformPartySlot0;
	[SerializeField]
	private Transform transformPartySlot1;
	[SerializeField]
	private Transform transformPartySlot2;

	public void ShowAttackDamage(Side side, int partySlot, FxAttackDamage.Type type, int damage)
	{
		Transform target = transformEnemy;
		if (side == Side.MonsterAttack)
		{
			target = partySlot == 0 ? transformPartySlot0 : (partySlot == 1 ? transformPartySlot1 : transformPartySlot2);
		}
		GameObject fx = NGUITools.AddChild(gameObject, prefFxAttackDamage);
		fx.transform.position = target.position;
		fx.GetComponent<FxAttackDamage>().Init(type, damage, side);
	}
}

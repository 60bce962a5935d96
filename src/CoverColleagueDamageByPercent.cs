/// <summary>
/// Takes the hit meant for an ally, at Moderator of the damage.
/// </summary>
public class CoverColleagueDamageByPercent : MonsterSkill {
	/// <summary>
	/// Set by the battle when this skill covers another slot's hit.
	/// </summary>
	public bool isCreatedFromOtherSlotMonsterDefence;
	
	public override float AdjustTotalDamagePower(float damage) {
		return isCreatedFromOtherSlotMonsterDefence ? damage * mod : damage;
	}
	
	public override void DoSomething() {
		isCreatedFromOtherSlotMonsterDefence = false;
	}
}

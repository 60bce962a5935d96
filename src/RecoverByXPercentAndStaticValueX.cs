/// <summary>
/// At turn end heals the weakest ally by Moderator of its max HP plus Moderator2 (flat).
/// </summary>
public class RecoverByXPercentAndStaticValueX : MonsterSkill {
	protected override float healPower(float maxHP) {
		return maxHP * mod + info.Moderator2;
	}
	
	public override float userTurnOver(out int userSlot) {
		// The living ally with the lowest share of its max HP; the caster when all are full.
		userSlot = partySlot;
		float lowest = 1f;
		for (int i = 0; i < 3; i++) {
			float hp = sideHP(true, i, false);
			if (hp > 0 && hp / sideHP(true, i, true) < lowest) {
				lowest = hp / sideHP(true, i, true);
				userSlot = i;
			}
		}
		return healPower(sideHP(true, userSlot, true));
	}
}

/// <summary>
/// Raises the avoid chance by Moderator (1/10000): fired in defence, Moderator 10000 dodges the hit.
/// </summary>
public class AvoidProb : MonsterSkill {
	public override float AdjustAvoidRate(float avoidRate) {
		return avoidRate + info.Moderator;
	}
}

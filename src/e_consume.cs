using UnityEngine;

/// <summary>
/// Values are grouped in ranges, such as 10 to 12 for materials and 40 to 41 for potions.
/// </summary>
public enum e_consume : int
{
	e_default = 0,
	e_normal_monster = 1,
	e_event_monster = 2,
	e_mix_monster = 3,
	/// <summary>
	/// Materials 10 to 12 match MaterialType codes.
	/// </summary>
	e_training_material = 10,
	e_evolution_material = 11,
	e_reinforce_material = 12,
	e_recipe = 20,
	e_token = 30,
	e_hp_potion = 40,
	e_bp_potion = 41,
	e_gacha_ticket = 50,
	e_friend_point = 51,
	e_tiana = 60,
}

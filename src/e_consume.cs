using UnityEngine;

/// <summary>
/// Values are grouped in ranges, such as 10 to 12 for materials and 40 to 41 for potions.
/// The gift box (ListGiftList) names the same types by what they hold; the item table's typeFlag
/// gives the type of each item (e.g. 150001 token 30, 150005 summon ticket 50).
/// </summary>
public enum e_consume : int
{
	e_default = 0,
	e_normal_monster = 1,
	e_event_monster = 2,
	e_mix_monster = 3,
	/// <summary>
	/// End of the monster coin range (1 to 4) that UserManager.GetCollectCoin walks.
	/// </summary>
	e_special_monster = 4,
	/// <summary>
	/// Materials 10 to 12 match MaterialType codes.
	/// </summary>
	e_training_material = 10,
	e_evolution_material = 11,
	e_reinforce_material = 12,
	/// <summary>
	/// End of the item range (10 to 13) that UserManager.GetCollectItem walks.
	/// </summary>
	e_exp_food = 13,
	e_recipe = 20,
	e_token = 30,
	e_hp_potion = 40,
	e_bp_potion = 41,
	e_gacha_ticket = 50,
	e_friend_point = 51,
	e_tiana = 60,

	Monster = e_normal_monster,
	MonsterEquip = e_event_monster,
	MonsterRare = e_mix_monster,
	MaterialShiledScroll = e_training_material,
	MaterialAttackScroll = e_evolution_material,
	MaterialMagicScroll = e_reinforce_material,
	MonsterMix = e_recipe,
	Gem = e_token,
	runeProtect = e_hp_potion,
	runeAttack = e_bp_potion,
	shop400 = e_gacha_ticket,
	Stone = e_friend_point,
	Tiana1 = e_tiana,
}

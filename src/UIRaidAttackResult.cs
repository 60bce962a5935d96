using UnityEngine;

/// <summary>
/// The result of one attack: damage dealt and experience gained, popped in with a short scale tween.
/// </summary>
public class UIRaidAttackResult : MonoBehaviour
{
	private const float EFFECT_TIME = 0.3f;

	[SerializeField]
	private UILabel labelDamage;
	[SerializeField]
	private UILabel labelExp;

	public void SetInfoPlayEffect(int damage, int exp)
	{
		labelDamage.text = damage.ToString();
		labelExp.text = string.Format("+{0}", exp);
		labelDamage.transform.localScale = Vector3.zero;
		TweenScale.Begin(labelDamage.gameObject, EFFECT_TIME, Vector3.one);
	}
}

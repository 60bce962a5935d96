using UnityEngine;
using System.Collections;

/// <summary>
/// The enemy picture in battle (and its glow): it shakes when hit and steps aside on a miss, then
/// returns to where the scene placed it.
/// </summary>
public class TextureBattleMonster : MonoBehaviour
{
	public const float HIT_TIME = 0.08f;
	public const float EVADE_TIME = 0.15f;

	private Vector3 originalPosition;

	void Awake()
	{
		originalPosition = transform.localPosition;
	}

	public void Hit()
	{
		StartCoroutine(MoveAndBack(new Vector3(12f, 0f, 0f), HIT_TIME));
	}

	public void Evade()
	{
		StartCoroutine(MoveAndBack(new Vector3(-60f, 0f, 0f), EVADE_TIME));
	}

	IEnumerator MoveAndBack(Vector3 offset, float time)
	{
		TweenPosition.Begin(gameObject, time, originalPosition + offset);
		yield return new WaitForSeconds(time);
		TweenPosition.Begin(gameObject, time, originalPosition);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// One of the three party panels at the bottom of the battle screen: a main monster and, below it,
/// its support monster's box. It lunges when its monster attacks and shakes when hit.
/// </summary>
public class PartyPanelSlot : MonoBehaviour
{
	public const float MOVE_TIME = 0.1f;

	[SerializeField] GameObject subSlot;

	private Vector3 originalPosition;

	void Awake()
	{
		originalPosition = transform.localPosition;
	}

	public void ShowSubSlot(bool isShow)
	{
		subSlot.SetActive(isShow);
	}

	public void Attack()
	{
		StartCoroutine(MoveAndBack(new Vector3(0f, 30f, 0f)));
	}

	public void Hit()
	{
		StartCoroutine(MoveAndBack(new Vector3(10f, -10f, 0f)));
	}

	IEnumerator MoveAndBack(Vector3 offset)
	{
		TweenPosition.Begin(gameObject, MOVE_TIME, originalPosition + offset);
		yield return new WaitForSeconds(MOVE_TIME);
		TweenPosition.Begin(gameObject, MOVE_TIME, originalPosition);
	}
}

using UnityEngine;

/// <summary>
/// The "critical" burst shown over a gem button when a collect rolled the triple amount.
/// </summary>
public class CollectGemCritical : MonoBehaviour
{
	private const float showTime = 1f;

	public void Init()
	{
		TweenScale.Begin(gameObject, showTime, transform.localScale * 1.5f);
		Destroy(gameObject, showTime);
	}
}

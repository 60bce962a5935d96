/*
 * Copies NewManager's shared alpha each frame so every new mark blinks in step.
 */
using UnityEngine;

public class newMarkAnimation : MonoBehaviour
{
	private void Update()
	{
		UISprite component = base.gameObject.GetComponent<UISprite>();
		if (component != null)
		{
			component.alpha = NewManager.Instance.alpha;
		}
	}
}

using UnityEngine;

/// <summary>
/// Glow texture behind the enemy in battle. Once the intro ends it pulses until a later
/// TweenAlpha.Begin on the same object replaces the pulse.
/// </summary>
public class MonsterGlow : MonoBehaviour
{
	public const float GLOW_PULSE_TIME = 1f;
	public const float GLOW_MIN_ALPHA = 0.4f;

	public void StartGlowAnimation()
	{
		TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObject, GLOW_PULSE_TIME, GLOW_MIN_ALPHA);
		tweenAlpha.from = 1f;
		tweenAlpha.style = UITweener.Style.PingPong;
	}
}

/*
 * Moves two sprites back and forth in opposite directions, then fades both and destroys the effect
 * object. A higher speed shortens each pass, while delayMove alone sets how long the motion lasts.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0005 : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect00;
    [SerializeField] private UISprite spriteEffect01;
    [SerializeField] private float delayMove;
    [SerializeField] private float speed;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        // Example: delayMove 1.0 and speed 5 give 0.5 seconds per pass; speed 10 or more gives
        // zero or less, which is clamped to 0.1.
        float duration = delayMove - ( speed / 10.0f );

        if ( duration <= 0.0f )
        {
            duration = 0.1f;
        }

        TweenPosition tp = TweenPosition.Begin( spriteEffect00.gameObject, duration, new Vector3(320.0f, 0.0f, 0.0f) );
        // PingPong keeps the sprite sweeping to x 320 and back until the fade.
        tp.style = UITweener.Style.PingPong;

        tp = TweenPosition.Begin( spriteEffect01.gameObject, duration, new Vector3(-320.0f, 0.0f, 0.0f) );

        tp.style = UITweener.Style.PingPong;

        yield return new WaitForSeconds( delayMove );

        TweenAlpha.Begin( spriteEffect00.gameObject, delayFadeOut, 0 );
        TweenAlpha.Begin( spriteEffect01.gameObject, delayFadeOut, 0 );

        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }
}

/*
 * Rotates one sprite toward 180 degrees about z, restarting each loop, until delayRotate passes;
 * then it fades and the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0105 : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect;
    [SerializeField] private float delayRotate;
    [SerializeField] private float speed;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        // Example: delayRotate 2.0 and speed 5 give 1.5 seconds per loop, while speed 20 gives
        // zero, clamped to 0.1.
        float duration = delayRotate - ( speed / 10.0f );

        if ( duration <= 0.0f )
        {
            duration = 0.1f;
        }

        TweenRotation tr = TweenRotation.Begin( spriteEffect.gameObject, duration, Quaternion.Euler(0.0f, 0.0f, 180.0f) );

        tr.style = UITweener.Style.Loop;

        yield return new WaitForSeconds( delayRotate );

        TweenAlpha.Begin( spriteEffect.gameObject, delayFadeOut, 0 );

        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }
}

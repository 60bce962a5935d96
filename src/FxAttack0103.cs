/*
 * Spins one sprite toward 180 degrees about z in a repeating loop for delayRotate seconds, then
 * fades it and destroys the effect object.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0103 : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect;
    [SerializeField] private float delayRotate;
    [SerializeField] private float speed;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        // Example: delayRotate 1.0 and speed 4 give 0.6 seconds per loop; a result of zero or less
        // falls back to 0.1.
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

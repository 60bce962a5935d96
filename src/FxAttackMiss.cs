/*
 * Waits delay seconds, fades the miss sprite out over delayFadeOut, then destroys the effect
 * object 0.1 seconds after the fade.
 */
using UnityEngine;
using System.Collections;

public class FxAttackMiss : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect;
    [SerializeField] private float delay;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        yield return new WaitForSeconds( delay );

        TweenAlpha.Begin( spriteEffect.gameObject, delayFadeOut, 0 );

        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }
}

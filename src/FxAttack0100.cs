/*
 * Waits delay seconds, fades the single sprite to zero alpha over delayFadeOut, then destroys the
 * effect object 0.1 seconds after the fade.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0100 : MonoBehaviour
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

/*
 * Turns on three sprites in sequence, separated by delay00 and delay01, waits delay02, then fades
 * all three at once and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0004 : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect00;
    [SerializeField] private UISprite spriteEffect01;
    [SerializeField] private UISprite spriteEffect02;
    [SerializeField] private float delay00;
    [SerializeField] private float delay01;
    [SerializeField] private float delay02;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        spriteEffect00.gameObject.SetActive( true );

        // Example: delays 0.1, 0.3 and 0.4 with fade 0.5 show the sprites at 0, 0.1 and 0.4
        // seconds, fade from 0.8 and destroy at 1.4.
        yield return new WaitForSeconds( delay00 );

        spriteEffect01.gameObject.SetActive( true );

        yield return new WaitForSeconds( delay01 );

        spriteEffect02.gameObject.SetActive( true );

        yield return new WaitForSeconds( delay02 );

        TweenAlpha.Begin( spriteEffect00.gameObject, delayFadeOut, 0 );
        TweenAlpha.Begin( spriteEffect01.gameObject, delayFadeOut, 0 );
        TweenAlpha.Begin( spriteEffect02.gameObject, delayFadeOut, 0 );

        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }
}

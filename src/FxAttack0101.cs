/*
 * Activates three sprites in turn with a wait after each, fades all of them together, then
 * destroys the effect object.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0101 : MonoBehaviour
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

        // Example: delays 0.2, 0.3 and 0.3 with fade 0.4 show the sprites at 0, 0.2 and 0.5
        // seconds, fade from 0.8 and destroy at 1.3.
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

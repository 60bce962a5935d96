/*
 * Shows three sprites one after another, then fades all three together and destroys the effect
 * object. Each delay is the wait after its matching sprite appears, so the delays add up.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0001 : MonoBehaviour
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

        // Example: delays 0.2, 0.2 and 0.5 with fade 0.3 show the sprites at 0, 0.2 and 0.4
        // seconds, start the fade at 0.9 and destroy at 1.3.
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

/*
 * Holds one sprite for delay seconds, fades it over delayFadeOut, and destroys the effect object
 * once the fade has run.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0002 : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect;
    [SerializeField] private float delay;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        yield return new WaitForSeconds( delay );

        TweenAlpha.Begin( spriteEffect.gameObject, delayFadeOut, 0 );

        // The extra 0.1 seconds pads the wait past the end of the fade.
        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }
}

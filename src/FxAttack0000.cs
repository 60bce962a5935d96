/*
 * Waits for delay, fades one sprite out over delayFadeOut seconds, then destroys the effect
 * object; Unity runs Start as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0000 : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect;
    [SerializeField] private float delay;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        yield return new WaitForSeconds( delay );

        TweenAlpha.Begin( spriteEffect.gameObject, delayFadeOut, 0 );

        // The extra 0.1 seconds lets the fade finish before Destroy runs.
        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }
}

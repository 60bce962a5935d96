/*
 * Keeps one sprite visible for delay seconds, fades it out over delayFadeOut, and destroys the
 * effect object just after the fade completes.
 */
using UnityEngine;
using System.Collections;

public class FxAttackCritical : MonoBehaviour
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

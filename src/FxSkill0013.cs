/*
 * Keeps one sprite on screen for delay seconds, fades it over delayFadeOut, then destroys the
 * effect object just after the fade finishes.
 */
using UnityEngine;
using System.Collections;

public class FxSkill0013 : MonoBehaviour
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

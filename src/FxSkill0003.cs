/*
 * After delay seconds, the sprite fades to zero alpha over delayFadeOut, and the effect object is
 * destroyed 0.1 seconds after the fade.
 */
using UnityEngine;
using System.Collections;

public class FxSkill0003 : MonoBehaviour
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

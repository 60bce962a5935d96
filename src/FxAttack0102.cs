/*
 * After delay seconds, fades one sprite over delayFadeOut seconds and destroys the effect object
 * 0.1 seconds after that fade ends.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0102 : MonoBehaviour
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

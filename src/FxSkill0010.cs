/*
 * Waits delay seconds, starts an alpha fade to zero over delayFadeOut, and destroys the effect
 * object after the fade plus 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class FxSkill0010 : MonoBehaviour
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

/*
 * Shows the sprite for delay seconds, fades it out over delayFadeOut, then removes the whole
 * effect object with a 0.1 second margin.
 */
using UnityEngine;
using System.Collections;

public class FxSkill0005 : MonoBehaviour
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

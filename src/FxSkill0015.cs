/*
 * After a delay, fades the single sprite to transparent over delayFadeOut seconds and destroys the
 * effect object 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;

public class FxSkill0015 : MonoBehaviour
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

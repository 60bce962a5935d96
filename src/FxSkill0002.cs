/*
 * Holds one sprite for delay seconds, then fades it over delayFadeOut and destroys the effect
 * object once the fade has had time to end.
 */
using UnityEngine;
using System.Collections;

public class FxSkill0002 : MonoBehaviour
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

/*
 * Slides one sprite to position (0,0,0) over delayMove seconds, then fades it out and destroys the
 * effect object.
 */
using UnityEngine;
using System.Collections;

public class FxAttack0003 : MonoBehaviour
{
    [SerializeField] private UISprite spriteEffect;
    [SerializeField] private float delayMove;
    [SerializeField] private float delayFadeOut;

    private IEnumerator Start( )
    {
        TweenPosition.Begin( spriteEffect.gameObject, delayMove, new Vector3(0.0f, 0.0f, 0.0f) );

        // Waiting the same delayMove lets the move finish before the fade starts.
        yield return new WaitForSeconds( delayMove );

        TweenAlpha.Begin( spriteEffect.gameObject, delayFadeOut, 0 );

        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }
}

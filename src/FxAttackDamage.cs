/*
 * Shows a damage or heal number on one label picked by Type, then fades that label and destroys
 * the effect object. Init should run after spawning and before delay ends, since Start reads the
 * chosen type only after its first wait.
 */
using UnityEngine;
using System.Collections;

public class FxAttackDamage : MonoBehaviour
{
    /// <summary>
    /// Each value indexes labelDamage; Max is the label count, not a real type.
    /// </summary>
    public enum Type
    {
        Heal,
        Red,
        White,
        Yellow,
        Max,
    }

    [SerializeField] private UILabel[] labelDamage = new UILabel[(int)Type.Max];
    [SerializeField] private float delay;
    [SerializeField] private float delayFadeOut;

    public const float ENEMY_TARGET_RATE = 1.25f;

    private Type currentType;

    private IEnumerator Start( )
    {
        yield return new WaitForSeconds( delay );

        TweenAlpha.Begin( labelDamage[(int)currentType].gameObject, delayFadeOut, 0 );

        yield return new WaitForSeconds( delayFadeOut + 0.1f );

        Destroy( gameObject );
    }

    public void Init( Type type, int damage, PanelBattleEffects.Side side )
    {
        currentType = type;

        for ( int n = 0 ; n < (int)Type.Max ; n++ )
        {
            labelDamage[n].gameObject.layer = gameObject.layer;

            if ( n == (int)currentType )
            {
                if ( side == PanelBattleEffects.Side.PlayerAttack )
                {
                    // Player attacks enlarge the label by 1.25 on x and y, so a scale of 1 becomes
                    // 1.25 while z stays the same.
                    labelDamage[n].transform.localScale = new Vector3( labelDamage[n].transform.localScale.x * ENEMY_TARGET_RATE,
                                                                       labelDamage[n].transform.localScale.y * ENEMY_TARGET_RATE,
                                                                       labelDamage[n].transform.localScale.z );
                }

                labelDamage[n].gameObject.SetActive( true );
                labelDamage[n].text = damage.ToString();
            }
            else
            {
                // Labels for all other types are hidden, leaving one visible.
                labelDamage[n].gameObject.SetActive( false );
            }
        }
    }
}

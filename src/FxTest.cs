/*
 * When this object is clicked, NGUI calls OnClick, and each click adds a new miss effect as a
 * child of the panel.
 */
using UnityEngine;

public class FxTest : MonoBehaviour
{
    [SerializeField] private UIPanel panel;
    [SerializeField] private GameObject[] prefAttacks;
    [SerializeField] private GameObject prefAttackMiss;
    [SerializeField] private GameObject prefAttackCritical;

    private void OnClick()
    {
        NGUITools.AddChild( panel.gameObject, prefAttackMiss );
    }
}

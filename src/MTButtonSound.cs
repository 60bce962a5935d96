/*
 * Plays this button's configured UI sound effect through SoundManager when clicked, if enabled.
 */
using UnityEngine;

[AddComponentMenu("Valvotix/MTButtonSound")]
public class MTButtonSound : MonoBehaviour
{
    [SerializeField]
    private SoundManager.SFXUI OnClickSfxID;

    void OnClick()
    {
        if (this.enabled)
        {
            SoundManager.Instance.PlayUISFX(OnClickSfxID);
        }
    }
}

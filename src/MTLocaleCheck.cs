/*
 * Applies the current user locale to this object once at Start, then removes itself.
 */
using UnityEngine;

[AddComponentMenu("Valvotix/MTLocaleCheck")]
public class MTLocaleCheck : MonoBehaviour {
    void Start() {
        LocaleTableManager.Instance.setLocaleAll(this.gameObject,UserManager.Instance.currentLocale,true);
        Destroy(this);
    }
}

/*
 * Moves and scales its own GameObject for a locale, using three arrays that share one index:
 * localeType[i], localePosition[i] and localeScale[i]. Update checks the resizeNow flags every
 * frame, applies entry i once when its flag is set and then clears the flag. ApplyLocaleSize
 * applies every entry that matches the given locale, then removes the component unless one of the
 * two keep flags is set. The z values of position and scale are always kept.
 */
using UnityEngine;

[AddComponentMenu("Valvotix/UILocaleSize")]
public class UILocaleSize : MonoBehaviour {
	
	[SerializeField] private bool dontDestroyAfterChange = false;
	[SerializeField] private bool[] resizeNow;
	[SerializeField] private UserManager.LOCALE[] localeType;
	[SerializeField] private Vector2[] localePosition;
	[SerializeField] private Vector2[] localeScale;	
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		ResizeImageNow();
	}
	
	void ResizeImageNow() {		
		if(resizeNow == null) {
			return;	
		}

		// Each index is checked against the length of each array, so an array that is shorter than
		// resizeNow is simply skipped for the higher indices.
		for(int i = 0; i < resizeNow.GetLength(0); ++i) {
			if(resizeNow[i]) {			
				if(i < localeType.GetLength(0)) {
					LocaleTableManager.Instance.setLocaleAll(this.gameObject, localeType[i], false);
				}
				if(localePosition != null && i < localePosition.GetLength(0)) {
					this.transform.localPosition = new Vector3(localePosition[i].x, localePosition[i].y, this.transform.localPosition.z);	
				}
				if(localeScale != null && i < localeScale.GetLength(0)) {
					this.transform.localScale = new Vector3(localeScale[i].x, localeScale[i].y, this.transform.localScale.z);
				}
				// Clearing the flag keeps the entry from being applied again on the next frame.
				resizeNow[i] = false;
			}
		}
	}
	
	public void ApplyLocaleSize(UserManager.LOCALE targetLocale) {
		if(localeType != null) {
			for(int i = 0; i < localeType.GetLength(0); ++i) {
				// When several entries match the locale they are applied in order, so the last
				// matching entry decides the final position and scale.
				if(localeType[i] == targetLocale) {
					if(localePosition != null && i < localePosition.GetLength(0)) {
						this.transform.localPosition = new Vector3(localePosition[i].x, localePosition[i].y, this.transform.localPosition.z);	
					}
					if(localeScale != null && i < localeScale.GetLength(0)) {
						this.transform.localScale = new Vector3(localeScale[i].x, localeScale[i].y, this.transform.localScale.z);
					}
				}
			}
		}
		
		// The component is removed even when no entry matched; Destroy(this) removes only this
		// component and leaves the GameObject in place.
		if(dontDestroyAfterChange == false && UserManager.Instance.dontDestroyAfterChange == false) {
			Destroy(this);	
		}
	}
}

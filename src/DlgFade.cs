using UnityEngine;

public class DlgFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This fades alpha over 0.3 seconds toward 256; NGUI alpha tops out at 1.
		TweenAlpha.Begin(gameObject, 0.3f, 256f);
	}
}

using UnityEngine;

public class launch : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Starts install tracking once, when this object first becomes active.
		Partytrack.start(1, "sample");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

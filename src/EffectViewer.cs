using UnityEngine;

public class EffectViewer : MonoBehaviour
{
	[SerializeField] private GameObject paricle;

	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
			// Each left click adds a new instance, and earlier ones are left in place.
			Instantiate(paricle);
		}
	}
}

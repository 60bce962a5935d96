/*
 * On Start, iTween rotates this object 0.25 turns (90 degrees) on x and back, ping-ponging after
 * 0.4 s.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour 
{	
	void Start () 
	{
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}

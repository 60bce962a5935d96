/*
 * Component with empty Start and Update; it adds no behaviour to its object.
 */
using UnityEngine;

public class FriendMonsterFormation : MonoBehaviour 
{	
	void Start () 
	{
	}
	
	void Update () 
	{		
	}
}

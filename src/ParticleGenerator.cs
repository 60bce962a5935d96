/*
 * While a prefab is assigned, each left mouse press spawns a copy shifted one unit toward negative
 * z.
 */
using UnityEngine;

public class ParticleGenerator : MonoBehaviour
{
	[SerializeField] private GameObject particle;

	void Update()
	{
		if ( particle != null )
		{
			if ( Input.GetMouseButtonDown(0) )
			{
				GameObject go = Instantiate( particle ) as GameObject;
				go.transform.position += new Vector3( 0, 0, -1 );
			}
		}
		
	}
}

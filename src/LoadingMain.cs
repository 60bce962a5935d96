/*
 * Keeps this object alive across scene loads, set once in Awake.
 */
using UnityEngine;

public class LoadingMain : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}

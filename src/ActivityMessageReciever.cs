/*
 * Keeps its GameObject alive across scene loads through DontDestroyOnLoad.
 */
using UnityEngine;

public class ActivityMessageReciever : MonoBehaviour {
	
	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	
	void RecievedMessage(string message){
	}
}

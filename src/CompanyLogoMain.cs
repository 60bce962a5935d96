/*
 * After three seconds, Invoke calls changeScene by name to load "Title".
 */
using UnityEngine;

public class CompanyLogoMain : MonoBehaviour {
	void Start () {
		Invoke("changeScene", 3.0f);
    }
  
	void Update () {
      
	}

	void changeScene(){
		Application.LoadLevel("Title");
	}
}

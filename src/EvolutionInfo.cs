/*
 * Marks one of three evolution stages (0, 1 or 2) as current by switching widgets on or off. Init
 * turns the chosen stage's set on and the other two stages' sets off. A set that is on shows its
 * blank sprite and its "on" label and hides its "non" label. A set that is off does the reverse.
 */
using UnityEngine;

public class EvolutionInfo : MonoBehaviour {
		[SerializeField] UISprite 	Normal_blank;
		[SerializeField] UILabel 	Normal_txt_non;
		[SerializeField] UILabel 	Normal_txt_on;
		[SerializeField] UISprite 	Elder_blank;
		[SerializeField] UILabel 	Elder_txt_non;
		[SerializeField] UILabel 	Elder_txt_on;
		[SerializeField] UISprite 	Master_blank;
		[SerializeField] UILabel 	Master_txt_non;
		[SerializeField] UILabel 	Master_txt_on;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any value other than 0, 1 or 2 takes the default branch and changes nothing, so every widget
	/// keeps its previous state.
	/// </summary>
	public void Init(int monEvolution) {
		switch (monEvolution) {
		case 0 :
			setNormalOn();
			setElderOff();
			setMasterOff();			
			break;
		case 1 :
			setElderOn();
			setNormalOff();
			setMasterOff();
			break;
		case 2 :
			setMasterOn();
			setNormalOff();
			setElderOff();
			break;
		default :
			break;
		}

	}
	
	void setNormalOn() {
		Normal_blank.enabled 	= true;
		Normal_txt_non.enabled 	= false;
		Normal_txt_on.enabled 	= true;
	}
	void setNormalOff() {
		Normal_blank.enabled 	= false;
		Normal_txt_non.enabled 	= true;
		Normal_txt_on.enabled 	= false;
	}

	void setElderOn() {
		Elder_blank.enabled 	= true;
		Elder_txt_non.enabled 	= false;
		Elder_txt_on.enabled 	= true;
	}
	void setElderOff() {
		Elder_blank.enabled 	= false;
		Elder_txt_non.enabled 	= true;
		Elder_txt_on.enabled 	= false;
	}

	void setMasterOn() {
		Master_blank.enabled 	= true;
		Master_txt_non.enabled 	= false;
		Master_txt_on.enabled 	= true;
	}
	void setMasterOff() {
		Master_blank.enabled 	= false;
		Master_txt_non.enabled 	= true;
		Master_txt_on.enabled 	= false;
	}
}

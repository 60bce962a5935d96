/*
 * Holds two serialized popup object references; Start and Update do nothing.
 */
using UnityEngine;

using Rms;

public class popupMonsterTrainingBundle : MonoBehaviour {



	void Start () {

	}
	
	void Update () {

	}
	
	[SerializeField]
	private GameObject popupMonsterTraining;
	[SerializeField]
	private GameObject popupMonsterTrainSuccess;
	

}

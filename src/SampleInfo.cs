/*
 * On every OnGUI pass this draws a label, then a row whose button opens the shown address through
 * Application.OpenURL. BeginHorizontal and EndHorizontal must stay paired.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour 
{
	void OnGUI()
	{
		GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
		GUILayout.BeginHorizontal();
				GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
				if(GUILayout.Button("http://itween.pixelplacement.com"))
				{
					Application.OpenURL("http://itween.pixelplacement.com");
				}
		GUILayout.EndHorizontal();
	}
}

/*
 * Holds the shared update popup's widgets for other scripts to read.
 */
using UnityEngine;
using Nettention.Proud;

public class popupUpdateObject : MonoBehaviour
{
	[SerializeField]
	UIWidget[] popupUpdateObjectWidgets;
	
	public UIWidget[] getWidgets() {return popupUpdateObjectWidgets;}
}

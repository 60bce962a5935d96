/*
 * Holds the network panel's widgets; PopupUpdate reads index 1.
 */
using UnityEngine;
using Nettention.Proud;

public class objNetwork : MonoBehaviour
{
	[SerializeField]
	public UIWidget[] objNetworkWidgets;
	
	public UIWidget[] getWidgets() {return objNetworkWidgets;}
}

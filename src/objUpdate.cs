/*
 * Holds the update panel's widgets plus its loading and wait labels.
 */
using UnityEngine;
using Nettention.Proud;

public class objUpdate : MonoBehaviour
{
	[SerializeField]
	UIWidget[] objUpdateWidgets;

    [SerializeField]
    public UILabel labelLoading;
	[SerializeField]
	public UILabel labelWait;
	
	public UIWidget[] getWidgets() {return objUpdateWidgets;}
}

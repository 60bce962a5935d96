/*
 * Runs MakePixelPerfect on an inspector-assigned UIWidget at Start or on demand, and skips when
 * none is assigned.
 */
using UnityEngine;

public class UIWidgetAfterProcess : MonoBehaviour
{
	[SerializeField] private UIWidget uiWidget;

	void Start()
	{
		if (uiWidget != null)
		{
			uiWidgetMakeFixelPerfect();
		}
	}

	public void uiWidgetMakeFixelPerfect()
	{
		if (uiWidget != null)
		{
			uiWidget.MakePixelPerfect();
		}
	}
}

using UnityEngine;

/// <summary>
/// A toast that DlgRoot puts on screen for one queued text (achievements, server short
/// messages). It slides in, stays a few seconds, then removes itself and tells DlgRoot to show the
/// next one.
/// </summary>
public class PanelNotificationPopup : MonoBehaviour
{
	private const float showTime = 3f;
	private const float slideTime = 0.3f;

	[SerializeField] private UILabel lblText;
	[SerializeField] private GameObject objectBody;

	private popupDelegate delFinished;

	public void Init(string text, popupDelegate delFinished)
	{
		this.delFinished = delFinished;
		lblText.text = text;

		// Slides down from above its place.
		Vector3 pos = objectBody.transform.localPosition;
		objectBody.transform.localPosition = pos + new Vector3(0f, 100f, 0f);
		TweenPosition.Begin(objectBody, slideTime, pos);

		Invoke("Finish", showTime);
	}

	private void Finish()
	{
		Destroy(gameObject);
		if(delFinished != null)
		{
			delFinished();
		}
	}
}

using UnityEngine;

/// <summary>
/// A background button of the gallery; index is the background it shows.
/// </summary>
public class ButtonGallery : MonoBehaviour
{
	public int index;
}

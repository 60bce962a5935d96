using UnityEngine;

/// <summary>
/// One gem flying from its spawn point to the field's gem counter. On arrival the field credits
/// it; the lab button credits the ones still in flight and destroys them.
/// </summary>
public class ButtonGem : MonoBehaviour
{
	private const float flyTime = 0.5f;

	public MT2.GemType type;

	private Transform dest;
	private fieldMain fm;
	private Vector3 start;
	private float elapsed;

	public void Init(MT2.GemType type, Transform dest, fieldMain fm)
	{
		this.type = type;
		this.dest = dest;
		this.fm = fm;
		start = transform.position;
		elapsed = 0f;
	}

	void Update()
	{
		if(fm == null)
		{
			return;
		}

		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(start, dest.position, elapsed / flyTime);
		if(elapsed >= flyTime)
		{
			fm.OnCompleteCollectGem(this);
			fm = null;
			Destroy(gameObject);
		}
	}
}

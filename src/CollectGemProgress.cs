using UnityEngine;

/// <summary>
/// The progress ring over a gem button while a collect is running. It fills over the collect
/// time, then hands the rolled count back to the field, which spawns the flying gems, and goes away.
/// One prefab per gem kind; type is set in each prefab.
/// </summary>
public class CollectGemProgress : MonoBehaviour
{
	private const float collectTime = 1.5f;

	[SerializeField] public MT2.GemType type;
	[SerializeField] private UISprite spriteProgress;

	public int count;

	private fieldMain fm;
	private float elapsed;

	public void Init(short count, fieldMain fm)
	{
		this.count = count;
		this.fm = fm;
		elapsed = 0f;
		spriteProgress.alpha = 0f;
	}

	void Update()
	{
		if(fm == null)
		{
			return;
		}

		elapsed += Time.deltaTime;
		spriteProgress.alpha = Mathf.Clamp01(elapsed / collectTime);
		if(elapsed >= collectTime)
		{
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.CollectGem);
			fm.OnFinishedCollectGemProgressFull(this);
			fm = null;
			Destroy(gameObject);
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NGUI - UISpriteAnimation Extended
/// </summary>

/// <summary>
/// This script is based on the script provided on the NGUI's website at http://www.tasharen.com/forum/index.php?topic=1847.0
/// Animates the sprite. Sprites must have the same name, with an index at the end (Example: Idle0001, Idle0002, etc.)
/// In addition, they must be sorted in the atlas alphabetically (Idle0001 first, Idle0002 second, etc).
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Sprite Animation Extension")]
[RequireComponent(typeof(UISprite))]
public class UISpriteAnimationExt : MonoBehaviour
{
	/// <summary>
	/// Default rate of 30 frames per second, used for any frame that has no entry in intervals.
	/// </summary>
	[SerializeField] int mFPS = 30;
	/// <summary>
	/// An empty prefix takes every sprite in the atlas as a frame.
	/// </summary>
	[SerializeField] string mPrefix = "";
	[SerializeField] bool mLoop = true;

	public bool playAutomatically = true;
	public bool isPlayRandom = false;
	/// <summary>
	/// Per-frame rates indexed by frame number. Each value is frames per second, not seconds: an
	/// entry of 10 holds that frame for 1/10 = 0.1 s.
	/// </summary>
	public float[] intervals;
	/// <summary>
	/// Frame indices played in sequence when isCustomOrder is set. An index may repeat or skip
	/// frames, but each must be below frames.
	/// </summary>
	public int[] orders;
	public bool isCustomOrder = false;

	protected UISprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	private int customOrderIndex = 0;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();

	/// <summary>
	/// Number of frames in the animation.
	/// </summary>

	public int frames { get { return mSpriteNames.Count; } }

	/// <summary>
	/// Animation framerate.
	/// </summary>

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	/// <summary>
	/// Set the name prefix used to filter sprites from the atlas.
	/// </summary>

	public string namePrefix
	{
		get
		{
			return mPrefix;
		}
		set
		{
			// The list is rebuilt only on a real change, because a rebuild re-scans the whole
			// atlas.
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	/// <summary>
	/// Whether the animation will loop or not.
	/// </summary>

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	/// <summary>
	/// Determine if the animation is currently playing
	/// </summary>
	public bool isPlaying { get { return mActive; } }

	/// <summary>
	/// Rebuild the sprite list first thing.
	/// </summary>

	void Start ()
	{
		// The list is built before mActive is set, so Update never sees a stale or empty list
		// while active.
		RebuildSpriteList();
		mActive = playAutomatically;
	}

	/// <summary>
	/// Play the animation.
	/// </summary>
	public void Play()
	{
		mActive = true;
	}

	/// <summary>
	/// Stop the animation.
	/// </summary>
	public void Stop()
	{
		mActive = false;
	}
	
	/// <summary>
	/// Advance the sprite animation process.
	/// </summary>

	void Update ()
	{
		// A single frame, a zero rate or edit mode leaves the sprite untouched. This keeps the
		// editor from animating under ExecuteInEditMode.
		if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
		{
			mDelta += Time.deltaTime;
			float rate = 1f / mFPS;

			// A frame past the end of intervals falls back to mFPS. For example, with 3 intervals
			// and 5 frames, frames 3 and 4 use the default rate.
			if (intervals.Length > 0 && intervals.Length > mIndex)
			{
				rate = 1f / intervals[mIndex];
			}

			if (rate < mDelta )
			{
				// Only one step's time is subtracted, so leftover time carries into the next frame
				// instead of being dropped. On a long hitch this advances one frame per Update.
				mDelta = (rate > 0f) ? mDelta - rate : 0f;

				if (isCustomOrder == true)
				{
					// customOrderIndex walks orders, while mIndex holds the frame that order
					// names.
					if (customOrderIndex < orders.Length)
					{
						mIndex = orders[customOrderIndex];
						customOrderIndex++;
					}
					else
					{
						// Past the last entry, the tick only rewinds and, when not looping, stops.
						// The next step starts again from orders[0].
						customOrderIndex = 0;
						mActive = loop;                        
					}        
				}
				else
				{
					if (isPlayRandom == true)
					{
						// The integer overload of Random.Range excludes its upper bound.
						int newIndex = Random.Range(0, mSpriteNames.Count - 1);

						// A repeat of the current frame moves on to the next one, so two ticks in
						// a row do not show the same sprite.
						if (newIndex == mIndex)
						{
							if (newIndex == mSpriteNames.Count - 1)
							{
								newIndex = 0;
							}
							else
							{
								newIndex = newIndex + 1;
							}
						}

						mIndex = newIndex;
						// Random play never ends on its own; loop has no effect in this mode.
						mActive = true;
					}
					else
					{
						if (++mIndex >= mSpriteNames.Count)
						{
							mIndex = 0;
							// With loop off, the animation stops on a wrap. The sprite keeps the
							// last frame because the assignment below is skipped.
							mActive = loop;
						}
					}
				}

				if (mActive)
				{
					mSprite.spriteName = mSpriteNames[mIndex];
					// The pixel size is reapplied each frame, so frames of different sizes keep
					// their native dimensions.
					mSprite.MakePixelPerfect();
				}
			}
		}
	}

	/// <summary>
	/// Rebuild the sprite list after changing the sprite name.
	/// </summary>

	void RebuildSpriteList ()
	{
		// The sprite is cached on first use, so namePrefix can rebuild the list even before Start.
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();

		if (mSprite != null && mSprite.atlas != null)
		{
			List<UIAtlas.Sprite> sprites = mSprite.atlas.spriteList;

			for (int i = 0, imax = sprites.Count; i < imax; ++i)
			{
				UIAtlas.Sprite sprite = sprites[i];

				if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
				{
					mSpriteNames.Add(sprite.name);
				}
			}
			// Names are sorted as ordinal strings, so frame numbers need zero padding: Idle10
			// sorts before Idle2.
			mSpriteNames.Sort();
		}
	}

	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>

	public void Reset ()
	{
		// Only the frame index is reset. Delta time and the custom-order position are kept.
		mActive = true;
		mIndex = 0;
	}
}

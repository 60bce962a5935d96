// Replacement for NGUI's widgets (UIWidget, UILabel, UISprite, UISlicedSprite, UITexture) and assets (UIAtlas, UIFont): state, not drawing.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor = new Color(mColor.r, mColor.g, mColor.b, value); } }
	public virtual Texture mainTexture { get; set; }
	public Material material { get; set; }

	/// <summary>
	/// Both methods are empty in this stub, unlike NGUI, where MakePixelPerfect resizes the widget
	/// to its texture and MarkAsChanged flags it for a rebuild.
	/// </summary>
	public virtual void MakePixelPerfect() { }
	public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	/// <summary>Null is kept as an empty string, as NGUI does.</summary>
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont font { get; set; }
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";

	public UIAtlas atlas { get; set; }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
	public Shader shader { get; set; }
	public Rect uvRect { get; set; }
}

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name = "";
	}

	List<Sprite> mSprites = new List<Sprite>();

	public List<Sprite> spriteList { get { return mSprites; } set { mSprites = value; } }
}

public class UIFont : MonoBehaviour { }

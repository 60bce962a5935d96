// Replacement for NGUI's controls (UIEventListener, UIButtonColor, UIButton, UIImageButton, UIInput, UISlider): state and event hand-off, not drawing.
using UnityEngine;

/// <summary>Holds the handlers of one object; the OnClick/OnPress/OnDrag/OnInput messages (what a tap or typing sends) call them.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void StringDelegate(GameObject go, string text);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;
	public StringDelegate onInput;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnInput(string text) { if (onInput != null) onInput(gameObject, text); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UIButtonColor : MonoBehaviour { }

public class UIButton : UIButtonColor { }

/// <summary>A button whose sprite follows its state; a disabled button also turns its collider off, so taps miss it.</summary>
public class UIImageButton : MonoBehaviour
{
	public string normalSprite = "";
	public string hoverSprite = "";
	public string pressedSprite = "";
	public string disabledSprite = "";

	UISprite mTarget;
	[SerializeField] bool mEnabled = true;

	/// <summary>The sprite set in the scene, else the first sprite at or below this object.</summary>
	public UISprite target
	{
		get { if (mTarget == null) mTarget = GetComponent<UISprite>() ?? GetComponentInChildren<UISprite>(); return mTarget; }
		set { mTarget = value; }
	}

	public bool isEnabled
	{
		get { return mEnabled; }
		set
		{
			mEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			RefreshImage();
		}
	}

	/// <summary>Shows normalSprite or disabledSprite by isEnabled; a name the scene left empty is not applied.</summary>
	public void RefreshImage()
	{
		UISprite t = target;
		string name = mEnabled ? normalSprite : disabledSprite;
		if (t != null && !string.IsNullOrEmpty(name)) t.spriteName = name;
	}
}

/// <summary>A text field: its text lives in its label (the first label at or below it), typed text arrives as OnInput.</summary>
public class UIInput : MonoBehaviour
{
	public string defaultText = "";

	UILabel mLabel;
	[SerializeField] string mText = "";

	public UILabel label
	{
		get { if (mLabel == null) mLabel = GetComponent<UILabel>() ?? GetComponentInChildren<UILabel>(); return mLabel; }
		set { mLabel = value; }
	}

	public string text
	{
		get { UILabel l = label; return l != null ? l.text : mText; }
		set { UILabel l = label; if (l != null) l.text = value; else mText = value ?? ""; }
	}

	/// <summary>Appends typed characters; a backspace removes the last one.</summary>
	void OnInput(string input)
	{
		string s = text;
		foreach (char c in input)
		{
			if (c == '\b') { if (s.Length > 0) s = s.Substring(0, s.Length - 1); }
			else if (c >= ' ') s += c;
		}
		text = s;
	}
}

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	/// <summary>Kept within 0..1.</summary>
	public float sliderValue { get { return mValue; } set { mValue = System.Math.Clamp(value, 0f, 1f); } }
}

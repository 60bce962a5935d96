// Replacement for NGUI's layout and camera classes (UIPanel, UIRoot, UIGrid, UIDraggablePanel, UIDraggableCamera, UIDragCamera, UIViewport, UICamera): state, not drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	/// <summary>Clip centre (x, y) and size (z, w).</summary>
	public Vector4 clipRange;

	public Transform cachedTransform { get { return transform; } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

/// <summary>Lays its active children out in cells, row after row (Horizontal) or column after column (Vertical).</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Reposition on the next Update.</summary>
	public bool repositionNow = false;
	/// <summary>Lay children out in order of name.</summary>
	public bool sorted = false;

	bool mStarted;

	void Start() { mStarted = true; Reposition(); }

	void Update()
	{
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	/// <summary>Before Start it only asks for a reposition then, as NGUI does.</summary>
	public void Reposition()
	{
		if (!mStarted) { repositionNow = true; return; }
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeInHierarchy) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.Compare(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	/// <summary>Axes the panel drags along.</summary>
	public Vector3 scale = Vector3.one;
	public float momentumAmount = 35f;
	public bool repositionClipping = false;
	public OnDragFinished onDragFinished;

	bool mPressed;

	public Vector3 currentMomentum { get; set; }
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	/// <summary>A finger goes down on the panel's contents (it stops the panel and its spring) or comes up (the drag is finished).</summary>
	public void Press(bool pressed)
	{
		mPressed = pressed;
		if (pressed)
		{
			currentMomentum = Vector3.zero;
			SpringPanel sp = GetComponent<SpringPanel>();
			if (sp != null) sp.enabled = false;
		}
		else if (onDragFinished != null) onDragFinished();
	}

	/// <summary>The finger moved by delta, in the panel's units (there is no camera to map screen points): the contents follow
	/// along the panel's axes and gather momentum.</summary>
	public void Drag(Vector2 delta)
	{
		Vector3 offset = Vector3.Scale(delta, scale);
		currentMomentum = Vector3.Lerp(currentMomentum, currentMomentum + offset * (0.01f * momentumAmount), 0.67f);
		MoveRelative(offset);
	}

	/// <summary>Moves the contents (the panel's transform) and its clip the other way, so that the window stays put.</summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector4 cr = panel.clipRange;
		panel.clipRange = new Vector4(cr.x - relative.x, cr.y - relative.y, cr.z, cr.w);
	}

	// NGUI's SpringDampen (strength 9): each millisecond the contents move 0.06 of the momentum, which keeps 99.1%. Held,
	// the momentum only dies away; let go, it carries the contents on and finishes the drag again when spent.
	void LateUpdate()
	{
		bool moving = !mPressed && currentMomentum.magnitude > 0.0001f;
		Vector3 offset = Vector3.zero, momentum = currentMomentum;
		for (int ms = (int)System.Math.Round(Mathf.Min(Time.deltaTime, 1f) * 1000f); ms > 0; ms--) { offset += momentum * 0.06f; momentum *= 0.991f; }
		currentMomentum = momentum;
		if (!moving) return;
		MoveRelative(offset);
		if (currentMomentum.magnitude < 0.0001f && onDragFinished != null) onDragFinished();
	}
}

public class UIDraggableCamera : MonoBehaviour
{
	public Vector3 currentMomentum { get; set; }
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera { get; set; }
}

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera { get; set; }
	public Transform topLeft;
	public Transform bottomRight;
}

/// <summary>The UI event camera; mainCamera is the Camera beside the first live one.</summary>
[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> mList = new List<UICamera>();

	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera c in mList)
				if (c != null) return c.GetComponent<Camera>();
			return null;
		}
	}

	void Awake() { mList.Add(this); }
	void OnDestroy() { mList.Remove(this); }
}

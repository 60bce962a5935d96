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

	public Vector3 currentMomentum { get; set; }
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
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

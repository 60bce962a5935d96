/*
 * Reports which list rows are in view once a drag on an NGUI draggable panel stops. Update
 * compares the panel's momentum with last frame's: still-to-moving calls the start delegate,
 * moving-to-still runs the visible-row calculation, which CallDelegateForce can also run directly.
 * That calculation turns the panel's offset since Start into row indices and passes the finish
 * delegate the matching registered items.
 */
using UnityEngine;
using System.Collections;

public class ListProcessAfterDrag : MonoBehaviour {

	[SerializeField]
	private UIPanel panelList;
	[SerializeField]
	private UIDraggablePanel draggablePanelList;
	[SerializeField]
	private UIGrid gridList;

	public delegate void DelegateOnDragFinished(ArrayList items);
	public delegate void DelegateOnDragStart();
	
	private float friendListPanelInitialY;
	
	private DelegateOnDragFinished delFinished;
	private DelegateOnDragStart delStart;

	/// <summary>
	/// Keyed by object name, so rows come back in name order rather than add order ("item10" sorts
	/// before "item2"), and adding a second object with an existing name throws.
	/// </summary>
	private SortedList listListItem = new SortedList ();
	private GameObject[] arrayListItem;

	private Vector3 preMomentum = Vector3.zero;

	int addIndex = 0;


	void Update()
	{
		Vector3 moment = draggablePanelList.currentMomentum; 

		if (preMomentum != Vector3.zero) {
			if(moment == Vector3.zero)
			{
				OnDragFinishedListFriend ();
			}
		}else {
			if(moment != Vector3.zero)
			{
				if(delStart != null) delStart();
			}
		}

		preMomentum = moment;
	}

	void Start () {
		friendListPanelInitialY = draggablePanelList.gameObject.transform.localPosition.y;
	}

	public void SetDelegate(DelegateOnDragFinished delFinished, DelegateOnDragStart delStart)
	{
		this.delFinished = delFinished;
		this.delStart = delStart;

	}

	public void AddItem(GameObject obj)
	{
		listListItem.Add (obj.name, obj);
	}
	public void clearAllItem()
	{
		listListItem.Clear ();
	}

	public void CallDelegateForce()
	{
		OnDragFinishedListFriend ();
	}

	void OnDragFinishedListFriend()
	{
		if (delFinished == null)
			return;

		if (gridList.cellHeight == 0)
			return;
		
		int count = listListItem.Count;
		float y = draggablePanelList.gameObject.transform.localPosition.y;
		float distance = y - friendListPanelInitialY;
		int startIndex = (int)(distance / gridList.cellHeight);
		// Example: cellHeight 100 and an offset of 250 give startIndex 2; a clip height of 400
		// gives 400/100 + 2 = 6 rows, so rows 2 to 7 are checked. An offset of -50 truncates to
		// row 0.
		int visibleCount = (int)(panelList.clipRange.w / gridList.cellHeight) + 2;
		int endIndex = startIndex + visibleCount;
		
		if (visibleCount >= 0) {
			ArrayList visibleListItems = new ArrayList();
			
			for(int i = startIndex; i < endIndex; ++i)
			{
				// Indices outside the registered items are skipped, so the delegate can get fewer
				// rows or an empty list.
				if(i < 0 || i >= count)
					continue;

				visibleListItems.Add((GameObject)listListItem.GetByIndex(i));
			}
			
			delFinished(visibleListItems);
		
		}
	}

	public void SetArray(int count)
	{
		clearAllItem2();
		arrayListItem = new GameObject[count];
	}

	public void AddItem2(GameObject obj)
	{
		// Fills slots in call order from 0; SetArray must run first with a count at least the
		// number of calls.
		arrayListItem [addIndex] = obj;

		addIndex++;
	}

	public void clearAllItem2()
	{
		if (arrayListItem != null)
		{
			for (int i =0; i < arrayListItem.Length; i++)
			{
				arrayListItem[i] = null;
			}
		}
		arrayListItem = null;
		addIndex = 0;
	}
}

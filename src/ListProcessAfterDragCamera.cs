/*
 * Does the same visible-row reporting as the panel version, but for a list scrolled by an NGUI
 * draggable camera. Update watches the camera's momentum, firing the start delegate when motion
 * begins and computing visible items when it stops. The start row comes from the camera's own
 * local y rather than an offset from a baseline, and the view height comes from the viewport's
 * corner transforms.
 */
using UnityEngine;
using System.Collections;

public class ListProcessAfterDragCamera : MonoBehaviour {

	[SerializeField]
	private Camera listCamera;
	[SerializeField]
	private UIDraggableCamera listDraggableCamera;
	[SerializeField]
	private UIViewport listCameraViewport;
	[SerializeField]
	private UIGrid gridList;

	public delegate void DelegateOnDragFinished(ArrayList items);
	public delegate void DelegateOnDragStart();

	private DelegateOnDragFinished delFinished;
	private DelegateOnDragStart delStart;

	private SortedList listListItem = new SortedList ();
	
	private Vector3 preMomentum = Vector3.zero;
	

	void Update()
	{
		Vector3 moment = listDraggableCamera.currentMomentum; 
		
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
		float y = listDraggableCamera.gameObject.transform.localPosition.y;
		// Negating maps a camera below its origin (negative y) to a positive row index; a camera
		// above it gives a negative start whose rows are skipped.
		y = -y;
		float theight = listCameraViewport.topLeft.localPosition.y - listCameraViewport.bottomRight.localPosition.y;
				
		int startIndex = (int)(y / gridList.cellHeight);
		// Example: camera y -300, cellHeight 100 and viewport height 500 give startIndex 3 and
		// 500/100 + 2 = 7 rows, so rows 3 to 9 are checked.
		int visibleCount = (int)(theight / gridList.cellHeight) + 2;
		int endIndex = startIndex + visibleCount;
		
		if (visibleCount >= 0) {
			ArrayList visibleListItems = new ArrayList();
			
			for(int i = startIndex; i < endIndex; ++i)
			{
				if(i < 0 || i >= count)
					continue;
				
				visibleListItems.Add((GameObject)listListItem.GetByIndex(i));
			}
			
			delFinished(visibleListItems);
			
		}
	}
}

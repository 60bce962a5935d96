/*
 * Scrolls the enclosing NGUI draggable panel with a spring so that the grid's first or last child
 * sits against the top or bottom of the clipped area. On first use, each method looks up the
 * draggable panel in the parents and the UIGrid on this object, and disables the component if
 * either is missing.
 */
using UnityEngine;

public class UIMoveGridTopBottom : MonoBehaviour
{
	UIDraggablePanel mDrag;
	UIGrid mGrid;
	public float springStrength = 82f;
	
	/// <summary>
	/// Go to the first item
	/// </summary>
	public void GoTop()
	{
		// If the draggable panel is not set, try to find it on the parent
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (mDrag == null)
			{
				enabled = false;
				return;
			}
		}
		
		if( mDrag.panel == null ) return;
		
		if(mGrid == null)
		{
			mGrid = this.gameObject.GetComponent<UIGrid>();
			
			if( mGrid == null )
			{
				
				enabled = false;
				return;
			}
			
		}
		
		Vector4 clip = mDrag.panel.clipRange;
		Transform myTrans = mDrag.panel.cachedTransform;
		Transform child = transform.GetChild(0);
		Vector3 pos = myTrans.InverseTransformPoint(child.position);
		
		// clip.w is the clip height. For example, with a height of 400 and a cell height of 100,
		// pos.y drops by 150. Springing the panel to -pos puts that point at the centre, which
		// leaves the first cell half a cell below the top edge.
		pos.y -= clip.w *0.5f- mGrid.cellHeight*0.5f;
		
		SpringPanel.Begin(mDrag.gameObject, -pos, springStrength);
	}
	/// <summary>
	/// Go to the last item
	/// </summary>
	public void GoBottom()
	{
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (mDrag == null)
			{
				enabled = false;
				return;
			}
		}
		if( mDrag.panel == null ) return;
		if(mGrid == null)
		{
			mGrid = this.gameObject.GetComponent<UIGrid>();
			if( mGrid == null )
			{
				enabled = false;
				return;
			}
			
		}
		Vector4 clip = mDrag.panel.clipRange;
		Transform myTrans = mDrag.panel.cachedTransform;
		// The grid needs at least one child here. The offset mirrors GoTop, so the last cell ends
		// up half a cell above the bottom edge.
		Transform child = transform.GetChild(transform.childCount-1);
		Vector3 pos = myTrans.InverseTransformPoint(child.position);
		
		pos.y += clip.w *0.5f- mGrid.cellHeight*0.5f;
		SpringPanel.Begin(mDrag.gameObject, -pos, springStrength);
		
	}
}

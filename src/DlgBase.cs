/*
 * Base for dialogs that report a result through ReturnDlg and then destroy themselves, plus a
 * queue that shows reserved dialogs one at a time as children of this object. The front dialog is
 * hooked to CallbackReservedDlg, which dequeues it, passes the result on to that dialog's own
 * delReturnDlg and then shows the next one.
 */
using UnityEngine;
using System.Collections.Generic;

public class DlgBase : MonoBehaviour {

	public delegate void DelReturnDlg(int dlgTag, DlgReturnValue dlgReturnValue);

	public DelReturnDlg delReturnDlg = null;
	public int dlgTag = 0;

	public delegate void DelReturnDlgToParent(int dlgTag, DlgReturnValue dlgReturnValue, DelReturnDlg delReturnDlg);
	public DelReturnDlgToParent delReturnDlgToParent = null;


	public virtual void Show() 
	{		
	}

	/// <summary>
	/// Needs a parent, which is why ShowReservedDlg reparents before calling this; z becomes the
	/// parent's z minus 0.2, so a parent at z 5 puts the dialog at 4.8.
	/// </summary>
	public void SetZ()
	{
		float parentZ = this.transform.parent.position.z;

		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, parentZ + (-0.2f));
	}

	protected void ReturnDlg()
	{
		ReturnDlg(DlgReturnValue.OK);
	}

	protected void ReturnDlg(DlgReturnValue dlgReturnValue)
	{
		if(delReturnDlgToParent != null)
		{
			delReturnDlgToParent(dlgTag, dlgReturnValue, delReturnDlg);
		}

		Destroy(gameObject);
	}





	/// <summary>
	/// The front entry is the dialog on screen and stays queued until its callback runs, so a
	/// non-empty queue means one dialog is showing.
	/// </summary>
	Queue<DlgBase> dlgQueue = new Queue<DlgBase>();

	public void ReserveDlg(GameObject dlg)
	{
		dlg.SetActive(false);

		if(dlgQueue.Count == 0)
		{
			dlgQueue.Enqueue(dlg.GetComponent<DlgBase>());

			ShowReservedDlg();
		}
		else
			dlgQueue.Enqueue(dlg.GetComponent<DlgBase>());
	}


	void ShowReservedDlg()
	{
		DlgBase dlg = dlgQueue.Peek();

		dlg.gameObject.SetActive(true);
		dlg.gameObject.transform.parent = this.gameObject.transform;
		dlg.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		dlg.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		dlg.delReturnDlgToParent = CallbackReservedDlg;

		dlg.SetZ();
		dlg.Show();
	}

	public void CallbackReservedDlg(int dlgTag, DlgReturnValue dlgReturnValue, DelReturnDlg delReturnDlg)
	{
		// 무조건 현재 queue의 dlg를 dequeue시켜 준 후, delegate함수를 실행한다.
		// 그 이유는 다음 dlg를 보여 주지 못할 때도 현 dlg가 확실히 dequeue되도록 하기 위해서이다.

		dlgQueue.Dequeue();

		if(delReturnDlg != null)
		{
			delReturnDlg(dlgTag, dlgReturnValue);
		}


		if(dlgQueue.Count != 0)
		{
			ShowReservedDlg();
		}
	}


}

/*
 * A "show more" row: on click it hides itself, runs the loadNextMessages callback given to Init,
 * then destroys its GameObject.
 */
using UnityEngine;

public class ListbtnNext : MonoBehaviour
{
	[SerializeField]
	private GameObject btnNext;

	[SerializeField]
	private UILabel lblShowMore;

	public loadNextMessages lnm;

	private void Start()
	{
		UIEventListener.Get(btnNext).onClick = OnClickBtnNext;
	}

	private void Update()
	{
	}

	private void OnClickBtnNext(GameObject go)
	{
		this.gameObject.SetActive(false);
		lnm();

		Destroy(this.gameObject);
	}

	public void Init(loadNextMessages _lnm)
	{
		lnm = _lnm;
		lblShowMore.text = TextTableManager.Instance.getText(810097);
	}
}

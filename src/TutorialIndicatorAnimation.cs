using UnityEngine;
using System.Collections;

public class TutorialIndicatorAnimation : MonoBehaviour {

	public enum ArrowDirection
	{
		Up,
		Down
	}

	public ArrowDirection arrowDirection;

	private Vector3 positionStart;

	// Indicator가 조금 아래에서 위 혹은 위에서 아래로 내려 온다. 그리고 그 위치에서 깜빡거린다.
	// 이 위치가 positionDest, 이 위치로 올 때의 속도는 delayMovement초이다.
	private Vector3 positionDest;
	private float movementOffset = 30.0f;
	private float delayMovement = 0.6f;
	// 이 위치에서 delayAfterMove 초간 머문 후 사라진다. 이 위치의 알파값 aling은 delayFadeOut초이다.
	private float delayAfterMove = 1.0f;
	private float delayFadeOut = 0.8f;
	public float delayShowTime = 0.5f;



	// Use this for initialization
	void Start()
	{

		// The placed position is where the arrow comes to rest; it starts 30 units away and slides
		// in.
		positionDest = this.gameObject.transform.localPosition;
		float moveValue = movementOffset;
		if (arrowDirection == ArrowDirection.Up)
		{
			moveValue = -moveValue;
		}

		// 밑으로 뒤집힌 그래픽일 때는 오프셋을 더 수정해주자
		if(this.gameObject.transform.parent.transform.localScale.y < 0)
		{
			moveValue = -moveValue;
		}
		positionStart = positionDest + new Vector3(0.0f, moveValue, 0.0f);

		StartCoroutine("showUpDelay");
	}

	private IEnumerator showUpDelay()
	{
		// Stays hidden during delayShowTime so the arrow does not flash at its resting spot before
		// the first slide.
		this.gameObject.GetComponent<UISprite>().alpha = 0.0f;
		yield return new WaitForSeconds(delayShowTime);
		MoveIndicator ();
	}

	private void MoveIndicator()
	{
		// start로 옮기면서 알파값 100%로 하고
		this.gameObject.transform.localPosition = positionStart;
		this.gameObject.GetComponent<UISprite>().alpha = 1.0f;

		TweenPosition tTweenPosition = TweenPosition.Begin(this.gameObject, delayMovement, positionDest);
		tTweenPosition.eventReceiver = this.gameObject;
		// NGUI calls this method by name on the receiver, so renaming FadeOutIndecator or
		// MoveIndicator silently breaks the loop.
		tTweenPosition.callWhenFinished = "FadeOutIndecator";

	}

	void FadeOutIndecator()
	{
		TweenAlpha tTweenAlpha = TweenAlpha.Begin(this.gameObject, delayFadeOut, 0.0f);
		tTweenAlpha.delay = delayAfterMove;
		tTweenAlpha.eventReceiver = this.gameObject;
		tTweenAlpha.callWhenFinished = "MoveIndicator";

	}

}

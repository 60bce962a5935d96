/*
 * Declares a MonoBehaviour that holds one sprite field and one label field and has no methods.
 */
using UnityEngine;

public class ButtonQuestCategory : MonoBehaviour
{
	private UISprite spriteNew;

	private UILabel labelNewCount;
}

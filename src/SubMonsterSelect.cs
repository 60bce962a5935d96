using UnityEngine;

/// <summary>
/// The three support slots shown under the main team while supports are chosen.
/// </summary>
public class SubMonsterSelect : MonoBehaviour
{
	/// <summary>
	/// One support slot's box.
	/// </summary>
	public class SupportSlot : MonoBehaviour
	{
		[SerializeField] public UITexture textureMonsterBox;
		[SerializeField] public UISprite spriteMonsterBG;
		[SerializeField] public UISprite spriteMonsterFrame;
	}

	public SupportSlot[] selectSupportMonster;

	/// <summary>
	/// A null monster shows the slot empty.
	/// </summary>
	public void changeSlotInfo(Monster monInfo, int slotNumber)
	{
		SupportSlot slot = selectSupportMonster[slotNumber];
		commonFuction.SetMonsterBox(false, monInfo, slot.textureMonsterBox, null, slot.spriteMonsterBG, slot.spriteMonsterFrame);
	}
}

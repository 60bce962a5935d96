/// <summary>
/// The player's account state as the server sends it.
/// </summary>
public class User
{
	public long AccountIDX;
	public string NickName;
	public short Lv;
	public long Exp;
	/// <summary>
	/// A popupSelectionAlignment.Alignment value.
	/// </summary>
	public byte Camp;
	public short Slot;
	public int Token;
	public int Potion;
	public short AirGem;
	public short EarthGem;
	public short FireGem;
	public short SoulGem;
	public short WaterGem;
	public short Energy;
	public short MaxEnergy;
	public short Bp;
	public short MaxBp;
	public short CurrentFriend;
	public short MaxFriend;
	public short FP;
	public int AP;
	public int LastTower;
	public short LastFloor;
	public byte Deck;
	public System.DateTime LastTime;
	public System.DateTime LastBpTime;
	/// <summary>
	/// Seconds from now to LastTime (energy recharge).
	/// </summary>
	public int EnergySecond;
	/// <summary>
	/// Seconds from now to LastBpTime (BP recharge).
	/// </summary>
	public int BpSecond;
	public byte KatokGiftBlocked;
	public int TianaCostume;
}

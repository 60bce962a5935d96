using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Nettention.Proud;
using System.Reflection;



/// <summary>
/// Static Read/Write overloads, picked by parameter type, for each type sent through a
/// Nettention.Proud Message. Every Read must take fields in exactly the order and width its Write
/// sends them, since the format carries no names or tags. Collections are always a count prefix
/// followed by the elements.
/// </summary>
public class CustomMarshaler : Marshaler
{

    #region 1-1. Monster read/write
	/// <summary>
	/// Reads Monster.
	/// </summary>
	public static bool Read(Message msg, out Monster value)
	{
        // initializes output with safe default.
        value = new Monster();

        // read members individually and return immediately on any read failure.
        System.Guid survivalidx = new System.Guid();
		// value is assigned only after every field has been read. On an early false return the
		// caller gets the fresh default object with none of the fields read so far.
		if (!(msg.Read(ref survivalidx))) return false;
		
		int classid = 0;
		if (!(msg.Read(out classid))) return false;
		
		byte tier = 0;
		if (!(msg.Read(out tier))) return false;
		
		int atk = 0;
		if (!(msg.Read(out atk))) return false;
		
		int def = 0;
		if (!(msg.Read(out def))) return false;
		
		int hp = 0;
		if (!(msg.Read(out hp))) return false;
		
		short scair = 0;
		if (!(msg.Read(out scair))) return false;
		
		short scearth = 0;
		if (!(msg.Read(out scearth))) return false;
		
		short scfire = 0;
		if (!(msg.Read(out scfire))) return false;
		
		short scsoul = 0;
		if (!(msg.Read(out scsoul))) return false;
		
		short scwater = 0;
		if (!(msg.Read(out scwater))) return false;
		
		short sctoken = 0;
		if (!(msg.Read(out sctoken))) return false;
		
		short tcair = 0;
		if (!(msg.Read(out tcair))) return false;
		
		short tcearth = 0;
		if (!(msg.Read(out tcearth))) return false;
		
		short tcfire = 0;
		if (!(msg.Read(out tcfire))) return false;
		
		short tcsoul = 0;
		if (!(msg.Read(out tcsoul))) return false;
		
		short tcwater = 0;
		if (!(msg.Read(out tcwater))) return false;
		
		short evcair = 0;
		if (!(msg.Read(out evcair))) return false;
		
		short evcearth = 0;
		if (!(msg.Read(out evcearth))) return false;
		
		short evcfire = 0;
		if (!(msg.Read(out evcfire))) return false;
		
		short evcsoul = 0;
		if (!(msg.Read(out evcsoul))) return false;
		
		short evcwater = 0;
		if (!(msg.Read(out evcwater))) return false;
		
		short evctoken = 0;
		if (!(msg.Read(out evctoken))) return false;
		
		int evcelder = 0;
		if (!(msg.Read(out evcelder))) return false;
		
		int evcmaster = 0;
		if (!(msg.Read(out evcmaster))) return false;
		
		int skill1 = 0;
		if (!(msg.Read(out skill1))) return false;
		
		int skill2 = 0;
		if (!(msg.Read(out skill2))) return false;
		
		int skill3 = 0;
		if (!(msg.Read(out skill3))) return false;
		
		int leaderskill = 0;
		if (!(msg.Read(out leaderskill))) return false;
		
		int saexp = 0;
		if (!(msg.Read(out saexp))) return false;
		
		byte exptype = 0;
		if (!(msg.Read(out exptype))) return false;
		
		int deletereward = 0;
		if (!(msg.Read(out deletereward))) return false;
		
		// On the wire regentime sits between DeleteReward and Slot, even though it is assigned
		// last below. Only the read order has to match Write(Monster), where this slot holds the
		// seconds computed from RegenDate.
		int regentime = 0;
		if (!(msg.Read(out regentime))) return false;
		
		short slot = 0;
		if (!(msg.Read(out slot))) return false;
		
		byte position = 0;
		if (!(msg.Read(out position))) return false;
		
		byte reborn = 0;
		if (!(msg.Read(out reborn))) return false;
		
		byte evolution = 0;
		if (!(msg.Read(out evolution))) return false;
		
		byte enhance = 0;
		if (!(msg.Read(out enhance))) return false;
		
		int currenthp = 0;
		if (!(msg.Read(out currenthp))) return false;
		
		short level = 0;
		if (!(msg.Read(out level))) return false;
		
		short maxlevel = 0;
		if (!(msg.Read(out maxlevel))) return false;
		
		long exp = 0;
		if (!(msg.Read(out exp))) return false;
		
		byte rarity = 0;
		if (!(msg.Read(out rarity))) return false;
		
		byte species = 0;
		if (!(msg.Read(out species))) return false;
		
		byte alignment = 0;
		if (!(msg.Read(out alignment))) return false;
		
		byte potential = 0;
		if (!(msg.Read(out potential))) return false;
		
		byte attack = 0;
		if (!(msg.Read(out attack))) return false;
		
		int coinposition = 0;
		if (!(msg.Read(out coinposition))) return false;
		
		byte monstertype = 0;
		if (!(msg.Read(out monstertype))) return false;
		
		List<Seed> 
    seeds;
		// The seed list is the last thing in a Monster and carries its own count prefix. This call
		// returns nothing, so the method's result does not reflect it.
		Read(msg, out seeds);
		

        // assigns into output with implicit conversion.
        value.MonsterIDX = survivalidx;
		value.ClassID = classid;
		value.Tier = tier;
		value.Atk = atk;
		value.Def = def;
		value.Hp = hp;
		value.SCAir = scair;
		value.SCEarth = scearth;
		value.SCFire = scfire;
		value.SCSoul = scsoul;
		value.SCWater = scwater;
		value.SCToken = sctoken;
		value.TCAir = tcair;
		value.TCEarth = tcearth;
		value.TCFire = tcfire;
		value.TCSoul = tcsoul;
		value.TCWater = tcwater;
		value.EVCAir = evcair;
		value.EVCEarth = evcearth;
		value.EVCFire = evcfire;
		value.EVCSoul = evcsoul;
		value.EVCWater = evcwater;
		value.EVCToken = evctoken;
		value.EVCElderMaterial = evcelder;
		value.EVCMasterMaterial = evcmaster;
		value.Skill1 = skill1;
		value.Skill2 = skill2;
		value.Skill3 = skill3;
		value.LeaderSkill = leaderskill;
		value.SAExp = saexp;
		value.EXPType = exptype;
		value.DeleteReward = deletereward;
		value.Slot = slot;
		value.Position = position;
		value.Reborn = reborn;
		value.Evolution = evolution;
		value.Enhance = enhance;
		value.CurrentHp = currenthp;
		value.Level = level;
		value.MaxLevel = maxlevel;
		value.Exp = exp;
		value.RegenTime = regentime;
	
		// These casts accept any byte, including ones that match no named enum member.
		value.Rarity = (Monster.e_rarity)rarity;
		value.Species = (Monster.e_species)species;
		value.Alignment = (Monster.e_alignment)alignment;
		value.Potential = (Monster.e_potential)potential;
		value.AttackType = (Monster.e_attack)attack;
		value.CoinPosition = coinposition;
		value.MonsterType = monstertype;
		value.Seeds = seeds;
		return true;
	}

	/// <summary>
	/// Writes Monster.
	/// </summary>
	public static void Write(Message msg, Monster value)
	{
        // write members individually.
        msg.Write(value.MonsterIDX);
		msg.Write(value.ClassID);
		msg.Write(value.Tier);
		msg.Write(value.Atk);
		msg.Write(value.Def);
		msg.Write(value.Hp);
		msg.Write(value.SCAir);
		msg.Write(value.SCEarth);
		msg.Write(value.SCFire);
		msg.Write(value.SCSoul);
		msg.Write(value.SCWater);
		msg.Write(value.SCToken);
		msg.Write(value.TCAir);
		msg.Write(value.TCEarth);
		msg.Write(value.TCFire);
		msg.Write(value.TCSoul);
		msg.Write(value.TCWater);
		msg.Write(value.EVCAir);
		msg.Write(value.EVCEarth);
		msg.Write(value.EVCFire);
		msg.Write(value.EVCSoul);
		msg.Write(value.EVCWater);
		msg.Write(value.EVCToken);
		msg.Write(value.EVCElderMaterial);
		msg.Write(value.EVCMasterMaterial);
		msg.Write(value.Skill1);
		msg.Write(value.Skill2);
		msg.Write(value.Skill3);
		msg.Write(value.LeaderSkill);
		msg.Write(value.SAExp);
		msg.Write(value.EXPType);
		msg.Write(value.DeleteReward);

        // RegenDate goes on the wire as the whole seconds left until it, counted from DateTime.Now
        // on the writing side; Read(Monster) puts this int into RegenTime. The cast truncates
        // toward zero: 150.9 seconds ahead is sent as 150, 0.9 seconds ahead as 0, and 1.5 seconds
        // in the past as -1.
        System.TimeSpan rts = System.Convert.ToDateTime(value.RegenDate).Subtract(System.DateTime.Now);
        msg.Write((int)rts.TotalSeconds);

		msg.Write(value.Slot);
		msg.Write(value.Position);
		msg.Write(value.Reborn);
		msg.Write(value.Evolution);
		msg.Write(value.Enhance);
		msg.Write(value.CurrentHp);
		msg.Write(value.Level);
		msg.Write(value.MaxLevel);
		msg.Write(value.Exp);
		// The enums go out as single bytes and Read(Monster) casts them back from a byte. Only
		// underlying values 0 to 255 survive the round trip; an unchecked cast keeps just the low
		// 8 bits.
		msg.Write((byte)value.Rarity);
		msg.Write((byte)value.Species);
		msg.Write((byte)value.Alignment);
		msg.Write((byte)value.Potential);
		msg.Write((byte)value.AttackType);
		msg.Write(value.CoinPosition);
		msg.Write(value.MonsterType);
		Write(msg, value.Seeds);
		
	}
	#endregion

	#region 1-2. User read/write
	/// <summary>
	/// Reads User.
	/// </summary>
	public static bool Read(Message msg, out User value)
	{
        // initializes output with safe default.
        value = new User();

        // read members individually and return immediately on any read failure.
        long accountidx = 0;
		if (!(msg.Read(out accountidx))) return false;
		
		string nickname = string.Empty;
		if (!(msg.Read(out nickname))) return false;
		
		short lv = 0;
		if (!(msg.Read(out lv))) return false;
		
		long exp = 0;
		if (!(msg.Read(out exp))) return false;
		
		byte camp = 0;
		if (!(msg.Read(out camp))) return false;
		
		short slot = 0;
		if (!(msg.Read(out slot))) return false;
		
		int token = 0;
		if (!(msg.Read(out token))) return false;
		
		int potion = 0;
		if (!(msg.Read(out potion))) return false;
		
		short airgem = 0;
		if (!(msg.Read(out airgem))) return false;
		
		short earthgem = 0;
		if (!(msg.Read(out earthgem))) return false;
		
		short firegem = 0;
		if (!(msg.Read(out firegem))) return false;
		
		short soulgem = 0;
		if (!(msg.Read(out soulgem))) return false;
		
		short watergem = 0;
		if (!(msg.Read(out watergem))) return false;
		
		short energy = 0;
		if (!(msg.Read(out energy))) return false;
		
		short maxenergy = 0;
		if (!(msg.Read(out maxenergy))) return false;
		
		short bp = 0;
		if (!(msg.Read(out bp))) return false;
		
		short maxbp = 0;
		if (!(msg.Read(out maxbp))) return false;
		
		short currentfriend = 0;
		if (!(msg.Read(out currentfriend))) return false;
		
		short maxfriend = 0;
		if (!(msg.Read(out maxfriend))) return false;
		
		short fp = 0;
		if (!(msg.Read(out fp))) return false;
		
		int ap = 0;
		if (!(msg.Read(out ap))) return false;
		
		int lasttower = 0;
		if (!(msg.Read(out lasttower))) return false;
		
		short lastfloor = 0;
		if (!(msg.Read(out lastfloor))) return false;
		
		byte deck = 0;
		if (!(msg.Read(out deck))) return false;
		
		long LastTime = 0;
		if (!(msg.Read(out LastTime))) return false;
		// new DateTime(ticks) gives Kind Unspecified, because the wire holds only the tick count.
		// One second is 10,000,000 ticks. A value outside DateTime's tick range throws
		// ArgumentOutOfRangeException.
		System.DateTime lasttime = new System.DateTime(LastTime);
		
		long LastBpTime = 0;
		if (!(msg.Read(out LastBpTime))) return false;
		System.DateTime lastbptime = new System.DateTime(LastBpTime);
		
		// These ints are the relative countdowns that Write(User) computes; they are stored as
		// sent and not recomputed.
		int lasttimesec = 0;
		if (!(msg.Read(out lasttimesec))) return false;
		
		int lastbptimesec = 0;
		if (!(msg.Read(out lastbptimesec))) return false;

		byte katokgift = 0;
		if (!(msg.Read(out katokgift))) return false;
		int tianacostume = 0;
		if (!(msg.Read(out tianacostume))) return false;

        // assigns into output with implicit conversion.
        value.AccountIDX = accountidx;
		value.NickName = nickname;
		value.Lv = lv;
		value.Exp = exp;
		value.Camp = camp;
		value.Slot = slot;
		value.Token = token;
		value.Potion = potion;
		value.AirGem = airgem;
		value.EarthGem = earthgem;
		value.FireGem = firegem;
		value.SoulGem = soulgem;
		value.WaterGem = watergem;
		value.Energy = energy;
		value.MaxEnergy = maxenergy;
		value.Bp = bp;
		value.MaxBp = maxbp;
		value.CurrentFriend = currentfriend;
		value.MaxFriend = maxfriend;
		value.FP = fp;
		value.AP = ap;
		value.LastTower = lasttower;
		value.LastFloor = lastfloor;
		value.Deck = deck;
		value.LastTime = lasttime;
		value.LastBpTime = lastbptime;
		value.EnergySecond = lasttimesec;
		value.BpSecond = lastbptimesec;
		value.KatokGiftBlocked = katokgift;
		value.TianaCostume = tianacostume;
		return true;
	}

	/// <summary>
	/// Writes User.
	/// </summary>
	public static void Write(Message msg, User value)
	{
        // write members individually.
        msg.Write(value.AccountIDX);
		msg.Write(value.NickName);
		msg.Write(value.Lv);
		msg.Write(value.Exp);
		msg.Write(value.Camp);
		msg.Write(value.Slot);
		msg.Write(value.Token);
		msg.Write(value.Potion);
		msg.Write(value.AirGem);
		msg.Write(value.EarthGem);
		msg.Write(value.FireGem);
		msg.Write(value.SoulGem);
		msg.Write(value.WaterGem);
		msg.Write(value.Energy);
		msg.Write(value.MaxEnergy);
		msg.Write(value.Bp);
		msg.Write(value.MaxBp);
		msg.Write(value.CurrentFriend);
		msg.Write(value.MaxFriend);
		msg.Write(value.FP);
		msg.Write(value.AP);
		msg.Write(value.LastTower);
		msg.Write(value.LastFloor);
		msg.Write(value.Deck);
		// Each timestamp is sent twice: first as absolute ticks, then as whole seconds relative to
		// now. Read(User) takes the four values in that order, ticks into LastTime and LastBpTime
		// and the seconds into EnergySecond and BpSecond, so all four must keep their positions.
		msg.Write(value.LastTime.Ticks);
		msg.Write(value.LastBpTime.Ticks);

        // Both countdowns below are taken from this one snapshot of the clock, so they share a
        // single reference instant. Calling DateTime.Now once per field could let the two differ
        // by the time between the calls.
        System.DateTime today = System.DateTime.Now;
        System.TimeSpan et = System.Convert.ToDateTime(value.LastTime).Subtract(today);
        // The value is negative once LastTime is already past. For example, a LastTime 30.4
        // seconds ahead of today is written as 30.
        msg.Write((int)et.TotalSeconds);
        System.TimeSpan bpt = System.Convert.ToDateTime(value.LastBpTime).Subtract(today);
        msg.Write((int)bpt.TotalSeconds);

        msg.Write(value.KatokGiftBlocked);
		msg.Write(value.TianaCostume);
	}
	#endregion

	#region 1-3. Consume read/write
	/// <summary>
	/// Reads Consume.
	/// </summary>
	public static bool Read(Message msg, out Consume value)
	{
        // initializes output with safe default.
        value = new Consume();

        // read members individually and return immediately on any read failure.
        System.Guid survivalidx = new System.Guid();
		if (!(msg.Read(ref survivalidx))) return false;
		
		int classid = 0;
		if (!(msg.Read(out classid))) return false;
		
		int count = 0;
		if (!(msg.Read(out count))) return false;
		
		byte type = 0;
		if (!(msg.Read(out type))) return false;
		

        // assigns into output with implicit conversion.
        value.ItemIDX = survivalidx;
		value.ClassID = classid;
		value.Count = count;
		value.Type = type;
		return true;
	}

	/// <summary>
	/// Writes Consume.
	/// </summary>
	public static void Write(Message msg, Consume value)
	{
        // write members individually.
        msg.Write(value.ItemIDX);
		msg.Write(value.ClassID);
		msg.Write(value.Count);
		msg.Write(value.Type);
		
	}
	#endregion

	#region 1-4. RaidRankItem read/write
	/// <summary>
	/// Reads RaidRankItem.
	/// </summary>
	public static bool Read(Message msg, out RaidRankItem value)
	{
        // initializes output with safe default.
        value = new RaidRankItem();

        // read members individually and return immediately on any read failure.
        int pos = 0;
		if (!(msg.Read(out pos))) return false;
		
		int ptg = 0;
		if (!(msg.Read(out ptg))) return false;
		
		long accountidx = 0;
		if (!(msg.Read(out accountidx))) return false;
		
		string name = string.Empty;
		if (!(msg.Read(out name))) return false;
		
		short level = 0;
		if (!(msg.Read(out level))) return false;
		
		int monsterid = 0;
		if (!(msg.Read(out monsterid))) return false;
		
		short mlv = 0;
		if (!(msg.Read(out mlv))) return false;
		
		int damage = 0;
		if (!(msg.Read(out damage))) return false;
		

        // assigns into output with implicit conversion.
        value.Pos = pos;
		value.Ptg = ptg;
		value.AccountIDX = accountidx;
		value.Name = name;
		value.Level = level;
		value.MonsterID = monsterid;
		value.MonsterLevel = mlv;
		value.Damage = damage;
		return true;
	}

	/// <summary>
	/// Writes RaidRankItem.
	/// </summary>
	public static void Write(Message msg, RaidRankItem value)
	{
        // write members individually.
        msg.Write(value.Pos);
		msg.Write(value.Ptg);
		msg.Write(value.AccountIDX);
		msg.Write(value.Name);
		msg.Write(value.Level);
		msg.Write(value.MonsterID);
		msg.Write(value.MonsterLevel);
		msg.Write(value.Damage);
		
	}
	#endregion

	#region 1-5. RaidListItem read/write
	/// <summary>
	/// Reads RaidListItem.
	/// </summary>
	public static bool Read(Message msg, out RaidListItem value)
	{
        // initializes output with safe default.
        value = new RaidListItem();

        // read members individually and return immediately on any read failure.
        int raididx = 0;
		if (!(msg.Read(out raididx))) return false;
		
		int raidid = 0;
		if (!(msg.Read(out raidid))) return false;
		
		short state = 0;
		if (!(msg.Read(out state))) return false;
		
		string createdate = string.Empty;
		if (!(msg.Read(out createdate))) return false;
		

        // assigns into output with implicit conversion.
        value.RaidIDX = raididx;
		value.RaidID = raidid;
		value.RaidState = state;
		value.CreateDate = createdate;
		return true;
	}

	/// <summary>
	/// Writes RaidListItem.
	/// </summary>
	public static void Write(Message msg, RaidListItem value)
	{
        // write members individually.
        msg.Write(value.RaidIDX);
		msg.Write(value.RaidID);
		msg.Write(value.RaidState);
		msg.Write(value.CreateDate);
		
	}
	#endregion

	#region 1-6. TowerRankItem read/write
	/// <summary>
	/// Reads TowerRankItem.
	/// </summary>
	public static bool Read(Message msg, out TowerRankItem value)
	{
        // initializes output with safe default.
        value = new TowerRankItem();

        // read members individually and return immediately on any read failure.
        int pos = 0;
		if (!(msg.Read(out pos))) return false;
		
		// Ptg is a float here but an int in RaidRankItem, so the two rank items have different
		// byte widths at this position.
		float ptg = 0.0f;
		if (!(msg.Read(out ptg))) return false;
		
		long accountidx = 0;
		if (!(msg.Read(out accountidx))) return false;
		
		string name = string.Empty;
		if (!(msg.Read(out name))) return false;
		
		short level = 0;
		if (!(msg.Read(out level))) return false;
		
		int monsterid = 0;
		if (!(msg.Read(out monsterid))) return false;
		
		short mlv = 0;
		if (!(msg.Read(out mlv))) return false;
		
		int floor = 0;
		if (!(msg.Read(out floor))) return false;
		

        // assigns into output with implicit conversion.
        value.Pos = pos;
		value.Ptg = ptg;
		value.AccountIDX = accountidx;
		value.Name = name;
		value.Level = level;
		value.MonsterID = monsterid;
		value.MonsterLevel = mlv;
		value.Floor = floor;
		return true;
	}

	/// <summary>
	/// Writes TowerRankItem.
	/// </summary>
	public static void Write(Message msg, TowerRankItem value)
	{
        // write members individually.
        msg.Write(value.Pos);
		msg.Write(value.Ptg);
		msg.Write(value.AccountIDX);
		msg.Write(value.Name);
		msg.Write(value.Level);
		msg.Write(value.MonsterID);
		msg.Write(value.MonsterLevel);
		msg.Write(value.Floor);
		
	}
	#endregion

	#region 1-7. EventTowerItem read/write
	/// <summary>
	/// Reads EventTowerItem.
	/// </summary>
	public static bool Read(Message msg, out EventTowerItem value)
	{
        // initializes output with safe default.
        value = new EventTowerItem();

        // read members individually and return immediately on any read failure.
        int eventid = 0;
		if (!(msg.Read(out eventid))) return false;
		
		string startdate = string.Empty;
		if (!(msg.Read(out startdate))) return false;
		
		string enddate = string.Empty;
		if (!(msg.Read(out enddate))) return false;
		

        // assigns into output with implicit conversion.
        value.EventID = eventid;
		value.StartDate = startdate;
		value.EndDate = enddate;
		return true;
	}

	/// <summary>
	/// Writes EventTowerItem.
	/// </summary>
	public static void Write(Message msg, EventTowerItem value)
	{
        // write members individually.
        msg.Write(value.EventID);
		msg.Write(value.StartDate);
		msg.Write(value.EndDate);
		
	}
	#endregion

	#region 1-8. HSPShop read/write
	/// <summary>
	/// Reads HSPShop.
	/// </summary>
	public static bool Read(Message msg, out HSPShop value)
	{
        // initializes output with safe default.
        value = new HSPShop();

        // read members individually and return immediately on any read failure.
        byte storeid = 0;
		if (!(msg.Read(out storeid))) return false;
		
		string productid = string.Empty;
		if (!(msg.Read(out productid))) return false;
		
		int count = 0;
		if (!(msg.Read(out count))) return false;
		
		float price = 0.0f;
		if (!(msg.Read(out price))) return false;
		
		string productname = string.Empty;
		if (!(msg.Read(out productname))) return false;
		
		string salename = string.Empty;
		if (!(msg.Read(out salename))) return false;
		

        // assigns into output with implicit conversion.
        value.storeID = storeid;
		value.producID = productid;
		value.count = count;
		value.price = price;
		value.productName = productname;
		value.saleName = salename;
		return true;
	}

	/// <summary>
	/// Writes HSPShop.
	/// </summary>
	public static void Write(Message msg, HSPShop value)
	{
        // write members individually.
        msg.Write(value.storeID);
		msg.Write(value.producID);
		msg.Write(value.count);
		msg.Write(value.price);
		msg.Write(value.productName);
		msg.Write(value.saleName);
		
	}
	#endregion

	#region 1-9. Property read/write
	/// <summary>
	/// Reads Property.
	/// </summary>
	public static bool Read(Message msg, out Property value)
	{
        // initializes output with safe default.
        value = new Property();

        // read members individually and return immediately on any read failure.
        int propertyid = 0;
		if (!(msg.Read(out propertyid))) return false;
		
		int vv = 0;
		if (!(msg.Read(out vv))) return false;
		

        // assigns into output with implicit conversion.
        value.PropertyID = propertyid;
		value.Value = vv;
		return true;
	}

	/// <summary>
	/// Writes Property.
	/// </summary>
	public static void Write(Message msg, Property value)
	{
        // write members individually.
        msg.Write(value.PropertyID);
		msg.Write(value.Value);
		
	}
	#endregion

	#region 1-10. Tower read/write
	/// <summary>
	/// Reads Tower.
	/// </summary>
	public static bool Read(Message msg, out Tower value)
	{
        // initializes output with safe default.
        value = new Tower();

        // read members individually and return immediately on any read failure.
        int towerid = 0;
		if (!(msg.Read(out towerid))) return false;
		
		short floor = 0;
		if (!(msg.Read(out floor))) return false;
		
		int monsterid = 0;
		if (!(msg.Read(out monsterid))) return false;
		
		byte rarity = 0;
		if (!(msg.Read(out rarity))) return false;
		
		byte grade = 0;
		if (!(msg.Read(out grade))) return false;
		
		int atk = 0;
		if (!(msg.Read(out atk))) return false;
		
		int def = 0;
		if (!(msg.Read(out def))) return false;
		
		int hp = 0;
		if (!(msg.Read(out hp))) return false;
		
		int currenthp = 0;
		if (!(msg.Read(out currenthp))) return false;
		
		int dropmonster = 0;
		if (!(msg.Read(out dropmonster))) return false;
		
		int dropitem1 = 0;
		if (!(msg.Read(out dropitem1))) return false;
		
		int dropitem2 = 0;
		if (!(msg.Read(out dropitem2))) return false;
		
		int monsterdroprate = 0;
		if (!(msg.Read(out monsterdroprate))) return false;
		
		int item1droprate = 0;
		if (!(msg.Read(out item1droprate))) return false;
		
		int item2droprate = 0;
		if (!(msg.Read(out item2droprate))) return false;
		
		int skill1 = 0;
		if (!(msg.Read(out skill1))) return false;
		
		int skill2 = 0;
		if (!(msg.Read(out skill2))) return false;
		
		int skill3 = 0;
		if (!(msg.Read(out skill3))) return false;
		
		int skill4 = 0;
		if (!(msg.Read(out skill4))) return false;
		
		int skill5 = 0;
		if (!(msg.Read(out skill5))) return false;
		
		short exp = 0;
		if (!(msg.Read(out exp))) return false;
		
		short bpcost = 0;
		if (!(msg.Read(out bpcost))) return false;
		
		float barspeed = 0.0f;
		if (!(msg.Read(out barspeed))) return false;
		
		short barwidth = 0;
		if (!(msg.Read(out barwidth))) return false;
		
		int cbattle = 0;
		if (!(msg.Read(out cbattle))) return false;
		
		int ucbattle = 0;
		if (!(msg.Read(out ucbattle))) return false;
		
		int rbattle = 0;
		if (!(msg.Read(out rbattle))) return false;
		
		int lbattle = 0;
		if (!(msg.Read(out lbattle))) return false;
		
		byte alignment = 0;
		if (!(msg.Read(out alignment))) return false;
		
		List<int> 
    spmonster;
		// The special-monster list is read last with its own count prefix, and its result is not
		// part of this method's return value.
		Read(msg, out spmonster);
		

        // assigns into output with implicit conversion.
        value.TowerID = towerid;
		value.Floor = floor;
		value.MonsterID = monsterid;
		value.Rarity = rarity;
		value.Grade = grade;
		value.Atk = atk;
		value.Def = def;
		value.Hp = hp;
		value.CurrentHp = currenthp;
		value.DropMonster = dropmonster;
		value.DropItem1 = dropitem1;
		value.DropItem2 = dropitem2;
		value.MonsterDropRate = monsterdroprate;
		value.Item1DropRate = item1droprate;
		value.Item2DropRate = item2droprate;
		value.Skill1 = skill1;
		value.Skill2 = skill2;
		value.Skill3 = skill3;
		value.Skill4 = skill4;
		value.Skill5 = skill5;
		value.Exp = exp;
		value.BpCost = bpcost;
		value.BarSpeed = barspeed;
		value.BarWidth = barwidth;
		value.CBattle = cbattle;
		value.UCBattle = ucbattle;
		value.RBattle = rbattle;
		value.LBattle = lbattle;
		value.Alignment = alignment;
		value.SPMonster = spmonster;
		return true;
	}

	/// <summary>
	/// Writes Tower.
	/// </summary>
	public static void Write(Message msg, Tower value)
	{
        // write members individually.
        msg.Write(value.TowerID);
		msg.Write(value.Floor);
		msg.Write(value.MonsterID);
		msg.Write(value.Rarity);
		msg.Write(value.Grade);
		msg.Write(value.Atk);
		msg.Write(value.Def);
		msg.Write(value.Hp);
		msg.Write(value.CurrentHp);
		msg.Write(value.DropMonster);
		msg.Write(value.DropItem1);
		msg.Write(value.DropItem2);
		msg.Write(value.MonsterDropRate);
		msg.Write(value.Item1DropRate);
		msg.Write(value.Item2DropRate);
		msg.Write(value.Skill1);
		msg.Write(value.Skill2);
		msg.Write(value.Skill3);
		msg.Write(value.Skill4);
		msg.Write(value.Skill5);
		msg.Write(value.Exp);
		msg.Write(value.BpCost);
		msg.Write(value.BarSpeed);
		msg.Write(value.BarWidth);
		msg.Write(value.CBattle);
		msg.Write(value.UCBattle);
		msg.Write(value.RBattle);
		msg.Write(value.LBattle);
		msg.Write(value.Alignment);
		Write(msg, value.SPMonster);
		
	}
	#endregion

	#region 1-11. Parts read/write
	/// <summary>
	/// Reads Parts.
	/// </summary>
	public static bool Read(Message msg, out Parts value)
	{
        // initializes output with safe default.
        value = new Parts();

        // read members individually and return immediately on any read failure.
        byte partno = 0;
		if (!(msg.Read(out partno))) return false;
		
		// Part HP and MaxHP are 64-bit here, unlike the 32-bit hp values elsewhere in this file.
		long hp = 0;
		if (!(msg.Read(out hp))) return false;
		
		long maxhp = 0;
		if (!(msg.Read(out maxhp))) return false;
		
		int bp = 0;
		if (!(msg.Read(out bp))) return false;
		
		byte phase = 0;
		if (!(msg.Read(out phase))) return false;
		
		byte weakness = 0;
		if (!(msg.Read(out weakness))) return false;
		

        // assigns into output with implicit conversion.
        value.PartNo = partno;
		value.HP = hp;
		value.MaxHP = maxhp;
		value.BP = bp;
		value.Phase = phase;
		value.Weakness = weakness;
		return true;
	}

	/// <summary>
	/// Writes Parts.
	/// </summary>
	public static void Write(Message msg, Parts value)
	{
        // write members individually.
        msg.Write(value.PartNo);
		msg.Write(value.HP);
		msg.Write(value.MaxHP);
		msg.Write(value.BP);
		msg.Write(value.Phase);
		msg.Write(value.Weakness);
		
	}
	#endregion

	#region 1-12. RaidList read/write
	/// <summary>
	/// Reads RaidList.
	/// </summary>
	public static bool Read(Message msg, out RaidList value)
	{
        // initializes output with safe default.
        value = new RaidList();

        // read members individually and return immediately on any read failure.
        int raididx = 0;
		if (!(msg.Read(out raididx))) return false;
		
		int raidid = 0;
		if (!(msg.Read(out raidid))) return false;
		
		int monsterid = 0;
		if (!(msg.Read(out monsterid))) return false;
		
		byte grade = 0;
		if (!(msg.Read(out grade))) return false;
		
		string name = string.Empty;
		if (!(msg.Read(out name))) return false;
		
		byte type = 0;
		if (!(msg.Read(out type))) return false;
		
		long currenthp = 0;
		if (!(msg.Read(out currenthp))) return false;
		
		long totalhp = 0;
		if (!(msg.Read(out totalhp))) return false;
		
		int createtime = 0;
		if (!(msg.Read(out createtime))) return false;
		
		int endtime = 0;
		if (!(msg.Read(out endtime))) return false;
		
		byte state = 0;
		if (!(msg.Read(out state))) return false;
		

        // assigns into output with implicit conversion.
        value.RaidIDX = raididx;
		value.RaidID = raidid;
		value.MonsterID = monsterid;
		value.Grade = grade;
		value.Name = name;
		value.RaidType = type;
		value.CurrentHp = currenthp;
		value.TotalHp = totalhp;
		value.CreateTime = createtime;
		value.EndTime = endtime;
		value.state = state;
		return true;
	}

	/// <summary>
	/// Writes RaidList.
	/// </summary>
	public static void Write(Message msg, RaidList value)
	{
        // write members individually.
        msg.Write(value.RaidIDX);
		msg.Write(value.RaidID);
		msg.Write(value.MonsterID);
		msg.Write(value.Grade);
		msg.Write(value.Name);
		msg.Write(value.RaidType);
		msg.Write(value.CurrentHp);
		msg.Write(value.TotalHp);
		msg.Write(value.CreateTime);
		msg.Write(value.EndTime);
		msg.Write(value.state);
		
	}
	#endregion

	#region 1-13. FeverData read/write
	/// <summary>
	/// Reads FeverData.
	/// </summary>
	public static bool Read(Message msg, out FeverData value)
	{
        // initializes output with safe default.
        value = new FeverData();

        // read members individually and return immediately on any read failure.
        int duration = 0;
		if (!(msg.Read(out duration))) return false;
		
		int atk = 0;
		if (!(msg.Read(out atk))) return false;
		
		int def = 0;
		if (!(msg.Read(out def))) return false;
		
		int hp = 0;
		if (!(msg.Read(out hp))) return false;
		
		int critical = 0;
		if (!(msg.Read(out critical))) return false;
		
		int dodge = 0;
		if (!(msg.Read(out dodge))) return false;
		

        // assigns into output with implicit conversion.
        value.Duration = duration;
		value.Atk = atk;
		value.Def = def;
		value.Hp = hp;
		value.Critical = critical;
		value.Dodge = dodge;
		return true;
	}

	/// <summary>
	/// Writes FeverData.
	/// </summary>
	public static void Write(Message msg, FeverData value)
	{
        // write members individually.
        msg.Write(value.Duration);
		msg.Write(value.Atk);
		msg.Write(value.Def);
		msg.Write(value.Hp);
		msg.Write(value.Critical);
		msg.Write(value.Dodge);
		
	}
	#endregion

	#region 1-14. Friend read/write
	/// <summary>
	/// Reads Friend.
	/// </summary>
	public static bool Read(Message msg, out Friend value)
	{
        // initializes output with safe default.
        value = new Friend();

        // read members individually and return immediately on any read failure.
        long accountidx = 0;
		if (!(msg.Read(out accountidx))) return false;
		
		System.Guid monsteridx = new System.Guid();
		if (!(msg.Read(ref monsteridx))) return false;
		
		int classid = 0;
		if (!(msg.Read(out classid))) return false;
		
		short monsterlevel = 0;
		if (!(msg.Read(out monsterlevel))) return false;
		
		byte evolution = 0;
		if (!(msg.Read(out evolution))) return false;
		
		byte enhance = 0;
		if (!(msg.Read(out enhance))) return false;
		
		byte reborn = 0;
		if (!(msg.Read(out reborn))) return false;
		
		int skillid = 0;
		if (!(msg.Read(out skillid))) return false;
		
		string name = string.Empty;
		if (!(msg.Read(out name))) return false;
		
		short level = 0;
		if (!(msg.Read(out level))) return false;
		
		int atk = 0;
		if (!(msg.Read(out atk))) return false;
		
		int def = 0;
		if (!(msg.Read(out def))) return false;
		
		int hp = 0;
		if (!(msg.Read(out hp))) return false;
		
		int ap = 0;
		if (!(msg.Read(out ap))) return false;
		
		long LoginDate = 0;
		if (!(msg.Read(out LoginDate))) return false;
		// All four friend timestamps arrive as raw ticks in the same order Write(Friend) sends
		// them, and each is rebuilt with Kind Unspecified.
		System.DateTime logindate = new System.DateTime(LoginDate);
		
		long BpSendTime = 0;
		if (!(msg.Read(out BpSendTime))) return false;
		System.DateTime bpsendtime = new System.DateTime(BpSendTime);
		
		long FPTime = 0;
		if (!(msg.Read(out FPTime))) return false;
		System.DateTime fptime = new System.DateTime(FPTime);
		
		long HelpTime = 0;
		if (!(msg.Read(out HelpTime))) return false;
		System.DateTime helptime = new System.DateTime(HelpTime);
		
		// These two second counts are 64-bit here, while User carries its second counts as 32-bit
		// ints.
		long fpsecond = 0;
		if (!(msg.Read(out fpsecond))) return false;
		
		long helpsecond = 0;
		if (!(msg.Read(out helpsecond))) return false;
		

        // assigns into output with implicit conversion.
        value.AccountIDX = accountidx;
		value.MonsterIDX = monsteridx;
		value.ClassID = classid;
		value.MonsterLevel = monsterlevel;
		value.Evolution = evolution;
		value.Enhance = enhance;
		value.Reborn = reborn;
		value.SkillID = skillid;
		value.Name = name;
		value.Level = level;
		value.ATK = atk;
		value.DEF = def;
		value.HP = hp;
		value.AP = ap;
		value.LoginDate = logindate;
		value.BpSendTime = bpsendtime;
		value.FPDate = fptime;
		value.HelpDate = helptime;
		value.FPDateStampSecound = fpsecond;
		value.HelpDateStampSecound = helpsecond;
		return true;
	}

	/// <summary>
	/// Writes Friend.
	/// </summary>
	public static void Write(Message msg, Friend value)
	{
        // write members individually.
        msg.Write(value.AccountIDX);
		msg.Write(value.MonsterIDX);
		msg.Write(value.ClassID);
		msg.Write(value.MonsterLevel);
		msg.Write(value.Evolution);
		msg.Write(value.Enhance);
		msg.Write(value.Reborn);
		msg.Write(value.SkillID);
		msg.Write(value.Name);
		msg.Write(value.Level);
		msg.Write(value.ATK);
		msg.Write(value.DEF);
		msg.Write(value.HP);
		msg.Write(value.AP);
		msg.Write(value.LoginDate.Ticks);
		msg.Write(value.BpSendTime.Ticks);
		msg.Write(value.FPDate.Ticks);
		msg.Write(value.HelpDate.Ticks);
		msg.Write(value.FPDateStampSecound);
		msg.Write(value.HelpDateStampSecound);
		
	}
	#endregion

	#region 1-15. KatokFriend read/write
	/// <summary>
	/// Reads KatokFriend.
	/// </summary>
	public static bool Read(Message msg, out KatokFriend value)
	{
        // initializes output with safe default.
        value = new KatokFriend();

        // read members individually and return immediately on any read failure.
        long friendaccountidx = 0;
		if (!(msg.Read(out friendaccountidx))) return false;
		
		string name = string.Empty;
		if (!(msg.Read(out name))) return false;
		
		byte message = 0;
		if (!(msg.Read(out message))) return false;
		
		string hashedidx = string.Empty;
		if (!(msg.Read(out hashedidx))) return false;
		
		byte invite = 0;
		if (!(msg.Read(out invite))) return false;
		
		byte signupinvite = 0;
		if (!(msg.Read(out signupinvite))) return false;
		
		short level = 0;
		if (!(msg.Read(out level))) return false;
		
		string nickmonta = string.Empty;
		if (!(msg.Read(out nickmonta))) return false;
		
		long SendGiftDate = 0;
		if (!(msg.Read(out SendGiftDate))) return false;
		System.DateTime sendgiftdate = new System.DateTime(SendGiftDate);
		

        // assigns into output with implicit conversion.
        value.FriendAccountIDX = friendaccountidx;
		value.NickName = name;
		value.MessageBlocked = message;
		value.HashedIDX = hashedidx;
		value.CanInvite = invite;
		value.SignupInvite = signupinvite;
		value.Level = level;
		value.NickMonta = nickmonta;
		value.SendGiftDate = sendgiftdate;
		return true;
	}

	/// <summary>
	/// Writes KatokFriend.
	/// </summary>
	public static void Write(Message msg, KatokFriend value)
	{
        // write members individually.
        msg.Write(value.FriendAccountIDX);
		msg.Write(value.NickName);
		msg.Write(value.MessageBlocked);
		msg.Write(value.HashedIDX);
		msg.Write(value.CanInvite);
		msg.Write(value.SignupInvite);
		msg.Write(value.Level);
		msg.Write(value.NickMonta);
		msg.Write(value.SendGiftDate.Ticks);
		
	}
	#endregion

	#region 1-16. Messages read/write
	/// <summary>
	/// Reads Messages.
	/// </summary>
	public static bool Read(Message msg, out Messages value)
	{
        // initializes output with safe default.
        value = new Messages();

        // read members individually and return immediately on any read failure.
        long idx = 0;
		if (!(msg.Read(out idx))) return false;
		
		long accountidx = 0;
		if (!(msg.Read(out accountidx))) return false;
		
		long fromidx = 0;
		if (!(msg.Read(out fromidx))) return false;
		
		string fromname = string.Empty;
		if (!(msg.Read(out fromname))) return false;
		
		int classid = 0;
		if (!(msg.Read(out classid))) return false;
		
		byte evolution = 0;
		if (!(msg.Read(out evolution))) return false;
		
		byte enhance = 0;
		if (!(msg.Read(out enhance))) return false;
		
		byte msgstate = 0;
		if (!(msg.Read(out msgstate))) return false;
		
		string message = string.Empty;
		if (!(msg.Read(out message))) return false;
		
		long LogDate = 0;
		if (!(msg.Read(out LogDate))) return false;
		System.DateTime logdate = new System.DateTime(LogDate);
		

        // assigns into output with implicit conversion.
        value.IDX = idx;
		value.AccountIDX = accountidx;
		value.FromIDX = fromidx;
		value.FromName = fromname;
		value.classID = classid;
		value.Evolution = evolution;
		value.Enhance = enhance;
		value.MsgState = msgstate;
		value.Msg = message;
		value.LogDate = logdate;
		return true;
	}

	/// <summary>
	/// Writes Messages.
	/// </summary>
	public static void Write(Message msg, Messages value)
	{
        // write members individually.
        msg.Write(value.IDX);
		msg.Write(value.AccountIDX);
		msg.Write(value.FromIDX);
		msg.Write(value.FromName);
		msg.Write(value.classID);
		msg.Write(value.Evolution);
		msg.Write(value.Enhance);
		msg.Write(value.MsgState);
		msg.Write(value.Msg);
		msg.Write(value.LogDate.Ticks);
		
	}
	#endregion

	#region 1-17. Gift read/write
	/// <summary>
	/// Reads Gift.
	/// </summary>
	public static bool Read(Message msg, out Gift value)
	{
        // initializes output with safe default.
        value = new Gift();

        // read members individually and return immediately on any read failure.
        long idx = 0;
		if (!(msg.Read(out idx))) return false;
		
		long accountidx = 0;
		if (!(msg.Read(out accountidx))) return false;
		
		long fromidx = 0;
		if (!(msg.Read(out fromidx))) return false;
		
		string fromname = string.Empty;
		if (!(msg.Read(out fromname))) return false;
		
		byte itemstate = 0;
		if (!(msg.Read(out itemstate))) return false;
		
		int classid = 0;
		if (!(msg.Read(out classid))) return false;
		
		byte flag = 0;
		if (!(msg.Read(out flag))) return false;
		
		int itemcount = 0;
		if (!(msg.Read(out itemcount))) return false;
		
		short msgtype = 0;
		if (!(msg.Read(out msgtype))) return false;
		
		string message = string.Empty;
		if (!(msg.Read(out message))) return false;
		
		long LogDate = 0;
		if (!(msg.Read(out LogDate))) return false;
		System.DateTime logdate = new System.DateTime(LogDate);
		

        // assigns into output with implicit conversion.
        value.IDX = idx;
		value.AccountIDX = accountidx;
		value.FromIDX = fromidx;
		value.FromName = fromname;
		value.ItemState = itemstate;
		value.ClassID = classid;
		value.Flag = flag;
		value.ItemCount = itemcount;
		value.MsgType = msgtype;
		value.Msg = message;
		value.LogDate = logdate;
		return true;
	}

	/// <summary>
	/// Writes Gift.
	/// </summary>
	public static void Write(Message msg, Gift value)
	{
        // write members individually.
        msg.Write(value.IDX);
		msg.Write(value.AccountIDX);
		msg.Write(value.FromIDX);
		msg.Write(value.FromName);
		msg.Write(value.ItemState);
		msg.Write(value.ClassID);
		msg.Write(value.Flag);
		msg.Write(value.ItemCount);
		msg.Write(value.MsgType);
		msg.Write(value.Msg);
		msg.Write(value.LogDate.Ticks);
		
	}
	#endregion

	#region 1-18. GiftItem read/write
	/// <summary>
	/// Reads GiftItem.
	/// </summary>
	public static bool Read(Message msg, out GiftItem value)
	{
        // initializes output with safe default.
        value = new GiftItem();

        // read members individually and return immediately on any read failure.
        System.Guid idx = new System.Guid();
		if (!(msg.Read(ref idx))) return false;
		
		byte itemtype = 0;
		if (!(msg.Read(out itemtype))) return false;
		
		int classid = 0;
		if (!(msg.Read(out classid))) return false;
		
		int count = 0;
		if (!(msg.Read(out count))) return false;
		

        // assigns into output with implicit conversion.
        value.IDX = idx;
		value.ItemType = itemtype;
		value.ClassID = classid;
		value.Count = count;
		return true;
	}

	/// <summary>
	/// Writes GiftItem.
	/// </summary>
	public static void Write(Message msg, GiftItem value)
	{
        // write members individually.
        msg.Write(value.IDX);
		msg.Write(value.ItemType);
		msg.Write(value.ClassID);
		msg.Write(value.Count);
		
	}
	#endregion

	#region 1-19. Seed read/write
	/// <summary>
	/// Reads Seed.
	/// </summary>
	public static bool Read(Message msg, out Seed value)
	{
        // initializes output with safe default.
        value = new Seed();

        // read members individually and return immediately on any read failure.
        int seedid = 0;
		if (!(msg.Read(out seedid))) return false;
		
		// The index byte is read only to move past it; Seed has no field for it. Write(Seed) sends
		// a zero in its place to keep the layout aligned.
		byte index = 0;
		if (!(msg.Read(out index))) return false;
		
		short seedcount = 0;
		if (!(msg.Read(out seedcount))) return false;
		

        // assigns into output with implicit conversion.
        value.SeedID = seedid;
		value.SeedCount = seedcount;
		return true;
	}

	/// <summary>
	/// Writes Seed.
	/// </summary>
	public static void Write(Message msg, Seed value)
	{
        // write members individually.
        msg.Write(value.SeedID);
		msg.Write((byte)0); // the index byte that Read(Seed) reads and drops
		msg.Write(value.SeedCount);
		
	}
	#endregion

	#region 1-20. ShopItem read/write
	/// <summary>
	/// Reads ShopItem.
	/// </summary>
	public static bool Read(Message msg, out ShopItem value)
	{
        // initializes output with safe default.
        value = new ShopItem();

        // read members individually and return immediately on any read failure.
        byte storeid = 0;
		if (!(msg.Read(out storeid))) return false;
		
		string productid = string.Empty;
		if (!(msg.Read(out productid))) return false;
		
		int classid = 0;
		if (!(msg.Read(out classid))) return false;
		
		int count = 0;
		if (!(msg.Read(out count))) return false;
		
		// ShopItem carries price as a string, while HSPShop carries it as a float, so the two
		// types are not interchangeable on the wire.
		string price = string.Empty;
		if (!(msg.Read(out price))) return false;
		
		string productname = string.Empty;
		if (!(msg.Read(out productname))) return false;
		
		string salename = string.Empty;
		if (!(msg.Read(out salename))) return false;
		
		short bonus = 0;
		if (!(msg.Read(out bonus))) return false;
		

        // assigns into output with implicit conversion.
        value.storeID = storeid;
		value.productID = productid;
		value.classID = classid;
		value.count = count;
		value.price = price;
		value.productName = productname;
		value.saleName = salename;
		value.bonusCount = bonus;
		return true;
	}

	/// <summary>
	/// Writes ShopItem.
	/// </summary>
	public static void Write(Message msg, ShopItem value)
	{
        // write members individually.
        msg.Write(value.storeID);
		msg.Write(value.productID);
		msg.Write(value.classID);
		msg.Write(value.count);
		msg.Write(value.price);
		msg.Write(value.productName);
		msg.Write(value.saleName);
		msg.Write(value.bonusCount);
		
	}
	#endregion

	#region 1-21. BannerInfo read/write
	/// <summary>
	/// Reads BannerInfo.
	/// </summary>
	public static bool Read(Message msg, out BannerInfo value)
	{
        // initializes output with safe default.
        value = new BannerInfo();

        // read members individually and return immediately on any read failure.
        string banner = string.Empty;
		if (!(msg.Read(out banner))) return false;
		
		string gacha = string.Empty;
		if (!(msg.Read(out gacha))) return false;
		
		byte weekly = 0;
		if (!(msg.Read(out weekly))) return false;
		
		// The open and end times stay raw longs and are not turned into DateTime values.
		long opentime = 0;
		if (!(msg.Read(out opentime))) return false;
		
		long endtime = 0;
		if (!(msg.Read(out endtime))) return false;
		
		byte type = 0;
		if (!(msg.Read(out type))) return false;
		
		int towerid = 0;
		if (!(msg.Read(out towerid))) return false;
		
		int linkid = 0;
		if (!(msg.Read(out linkid))) return false;
		

        // assigns into output with implicit conversion.
        value.bannerImage = banner;
		value.gachaImage = gacha;
		value.weeklyEvent = weekly;
		value.openTime = opentime;
		value.endTime = endtime;
		value.bannerType = type;
		value.towerID = towerid;
		value.linkID = linkid;
		return true;
	}

	/// <summary>
	/// Writes BannerInfo.
	/// </summary>
	public static void Write(Message msg, BannerInfo value)
	{
        // write members individually.
        msg.Write(value.bannerImage);
		msg.Write(value.gachaImage);
		msg.Write(value.weeklyEvent);
		msg.Write(value.openTime);
		msg.Write(value.endTime);
		msg.Write(value.bannerType);
		msg.Write(value.towerID);
		msg.Write(value.linkID);
		
	}
	#endregion


	#region 4-1. List of scalar read/write
	/// <summary>
	/// Reads List&lt;int&gt;.
	/// </summary>
	public static void Read(Message msg, out List<int> value)
	{
		value = new List<int>();
		// then read each elements in order.
		int count = 0;
		// The length pairs with WriteScalar on the writing side. A count of zero or less skips the
		// loop and yields an empty list.
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			int vi = 0;
			// The result of the element read is not checked here.
			msg.Read(out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;int&gt;.
	/// </summary>
	public static void Write(Message msg, List<int> value)
	{
		// first write a length prefix.
		int count = value.Count;
		// A null list throws NullReferenceException on Count. The writer always sends a count
		// prefix, even for an empty list.
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (int item in value)
		{
			msg.Write(item);
		}
	}
	#endregion

	#region 4-2. List of scalar read/write
	/// <summary>
	/// Reads List&lt;long&gt;.
	/// </summary>
	public static void Read(Message msg, out List<long> value)
	{
		value = new List<long>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			long vi = 0;
			msg.Read(out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;long&gt;.
	/// </summary>
	public static void Write(Message msg, List<long> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (long item in value)
		{
			msg.Write(item);
		}
	}
	#endregion

	#region 4-3. List of scalar read/write
	/// <summary>
	/// Reads List&lt;string&gt;.
	/// </summary>
	public static void Read(Message msg, out List<string> value)
	{
		value = new List<string>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			string vi = string.Empty;
			msg.Read(out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;string&gt;.
	/// </summary>
	public static void Write(Message msg, List<string> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (string item in value)
		{
			msg.Write(item);
		}
	}
	#endregion

	#region 4-4. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Consume&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Consume> value)
	{
		value = new List<Consume>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            // Each element is read in full before the next one begins, so a short element shifts
            // every element after it.
            Consume vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Consume&gt;.
	/// </summary>
	public static void Write(Message msg, List<Consume> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Consume item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-5. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;HSPShop&gt;.
	/// </summary>
	public static void Read(Message msg, out List<HSPShop> value)
	{
		value = new List<HSPShop>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            HSPShop vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;HSPShop&gt;.
	/// </summary>
	public static void Write(Message msg, List<HSPShop> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (HSPShop item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-6. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Monster&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Monster> value)
	{
		value = new List<Monster>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            Monster vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Monster&gt;.
	/// </summary>
	public static void Write(Message msg, List<Monster> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Monster item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-7. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;User&gt;.
	/// </summary>
	public static void Read(Message msg, out List<User> value)
	{
		value = new List<User>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            User vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;User&gt;.
	/// </summary>
	public static void Write(Message msg, List<User> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (User item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-8. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Property&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Property> value)
	{
		value = new List<Property>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            Property vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Property&gt;.
	/// </summary>
	public static void Write(Message msg, List<Property> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Property item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-9. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Tower&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Tower> value)
	{
		value = new List<Tower>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            Tower vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Tower&gt;.
	/// </summary>
	public static void Write(Message msg, List<Tower> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Tower item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-10. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Parts&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Parts> value)
	{
		value = new List<Parts>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            Parts vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Parts&gt;.
	/// </summary>
	public static void Write(Message msg, List<Parts> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Parts item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-11. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;RaidList&gt;.
	/// </summary>
	public static void Read(Message msg, out List<RaidList> value)
	{
		value = new List<RaidList>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            RaidList vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;RaidList&gt;.
	/// </summary>
	public static void Write(Message msg, List<RaidList> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (RaidList item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-12. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;RaidRankItem&gt;.
	/// </summary>
	public static void Read(Message msg, out List<RaidRankItem> value)
	{
		value = new List<RaidRankItem>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            RaidRankItem vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;RaidRankItem&gt;.
	/// </summary>
	public static void Write(Message msg, List<RaidRankItem> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (RaidRankItem item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-13. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;RaidListItem&gt;.
	/// </summary>
	public static void Read(Message msg, out List<RaidListItem> value)
	{
		value = new List<RaidListItem>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            RaidListItem vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;RaidListItem&gt;.
	/// </summary>
	public static void Write(Message msg, List<RaidListItem> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (RaidListItem item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-14. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;TowerRankItem&gt;.
	/// </summary>
	public static void Read(Message msg, out List<TowerRankItem> value)
	{
		value = new List<TowerRankItem>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            TowerRankItem vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;TowerRankItem&gt;.
	/// </summary>
	public static void Write(Message msg, List<TowerRankItem> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (TowerRankItem item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-15. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;EventTowerItem&gt;.
	/// </summary>
	public static void Read(Message msg, out List<EventTowerItem> value)
	{
		value = new List<EventTowerItem>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            EventTowerItem vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;EventTowerItem&gt;.
	/// </summary>
	public static void Write(Message msg, List<EventTowerItem> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (EventTowerItem item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-16. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Friend&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Friend> value)
	{
		value = new List<Friend>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            Friend vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Friend&gt;.
	/// </summary>
	public static void Write(Message msg, List<Friend> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Friend item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-17. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;KatokFriend&gt;.
	/// </summary>
	public static bool Read(Message msg, out List<KatokFriend> value)
	{
		value = new List<KatokFriend>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            KatokFriend vi;
			Read(msg, out vi);
			value.Add(vi);
		}
        // Always returns true.
        return true;
	}

	/// <summary>
	/// Writes List&lt;KatokFriend&gt;.
	/// </summary>
	public static void Write(Message msg, List<KatokFriend> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KatokFriend item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-19. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Seed&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Seed> value)
	{
		value = new List<Seed>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            Seed vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Seed&gt;.
	/// </summary>
	public static void Write(Message msg, List<Seed> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Seed item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-20. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;ShopItem&gt;.
	/// </summary>
	public static void Read(Message msg, out List<ShopItem> value)
	{
		value = new List<ShopItem>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            ShopItem vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;ShopItem&gt;.
	/// </summary>
	public static void Write(Message msg, List<ShopItem> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (ShopItem item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-21. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Gift&gt;.
	/// </summary>
	public static void Read(Message msg, out List<Gift> value)
	{
		value = new List<Gift>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            Gift vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Gift&gt;.
	/// </summary>
	public static void Write(Message msg, List<Gift> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (Gift item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-22. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;Guid&gt;.
	/// </summary>
	public static void Read(Message msg, out List<System.Guid> value)
	{
		value = new List<System.Guid>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            System.Guid vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;Guid&gt;.
	/// </summary>
	public static void Write(Message msg, List<System.Guid> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (System.Guid item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-23. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;BannerInfo&gt;.
	/// </summary>
	public static bool Read(Message msg, out List<BannerInfo> value)
	{
		value = new List<BannerInfo>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            BannerInfo vi;
			Read(msg, out vi);
			value.Add(vi);
		}
        // Always returns true.
        return true;
	}

	/// <summary>
	/// Writes List&lt;BannerInfo&gt;.
	/// </summary>
	public static void Write(Message msg, List<BannerInfo> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (BannerInfo item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 4-24. List of user define type member read/write
	/// <summary>
	/// Reads List&lt;ServerEventData&gt;.
	/// </summary>
	public static void Read(Message msg, out List<ServerEventData> value)
	{
		value = new List<ServerEventData>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
            ServerEventData vi;
			Read(msg, out vi);
			value.Add(vi);
		}
	}

	/// <summary>
	/// Writes List&lt;ServerEventData&gt;.
	/// </summary>
	public static void Write(Message msg, List<ServerEventData> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (ServerEventData item in value)
		{
			Write(msg, item);
		}
	}
	#endregion

	#region 5-1. Dictionary of scalar/struct member read/write
	/// <summary>
	/// Reads Dictionary&lt;int, float&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<int, float> value)
	{
		value = new Dictionary<int, float>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			int key = 0;
			float vi = 0.0f;

			msg.Read(out key);
			msg.Read(out vi);
			// Dictionary.Add throws ArgumentException on a duplicate key. A message that repeats a
			// key stops the read partway through.
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;int, float&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<int, float> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<int, float> item in value)
		{
			// Dictionary enumeration order is not specified. The reader rebuilds by key, so only
			// the key/value pairing matters, not the order.
			msg.Write(item.Key);
			msg.Write(item.Value);
		}
	}
	#endregion

	#region 5-1. Dictionary of scalar/struct member read/write
	/// <summary>
	/// Reads Dictionary&lt;Guid, byte&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<System.Guid, byte> value)
	{
		value = new Dictionary<System.Guid, byte>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			System.Guid key = new System.Guid();
			key = new System.Guid();
			byte vi = 0;

			msg.Read(ref key);
			msg.Read(out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;Guid, byte&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<System.Guid, byte> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<System.Guid, byte> item in value)
		{
			msg.Write(item.Key);
			msg.Write(item.Value);
		}
	}
	#endregion

	#region 5-1. Dictionary of scalar/struct member read/write
	/// <summary>
	/// Reads Dictionary&lt;Guid, short&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<System.Guid, short> value)
	{
		value = new Dictionary<System.Guid, short>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			System.Guid key = new System.Guid();
			key = new System.Guid();
			short vi = 0;

			msg.Read(ref key);
			msg.Read(out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;Guid, short&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<System.Guid, short> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<System.Guid, short> item in value)
		{
			msg.Write(item.Key);
			msg.Write(item.Value);
		}
	}
	#endregion

	#region 5-1. Dictionary of scalar/struct member read/write
	/// <summary>
	/// Reads Dictionary&lt;int, short&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<int, short> value)
	{
		value = new Dictionary<int, short>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			int key = 0;
			short vi = 0;

			msg.Read(out key);
			msg.Read(out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;int, short&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<int, short> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<int, short> item in value)
		{
			msg.Write(item.Key);
			msg.Write(item.Value);
		}
	}
	#endregion

	#region 6-1. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;Guid, User&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<System.Guid, User> value)
	{
		value = new Dictionary<System.Guid, User>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			System.Guid key = new System.Guid();
			key = new System.Guid();
			User vi = new User();

			// The Guid key is sent ahead of the User and is separate from any field inside it.
			msg.Read(ref key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;Guid, User&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<System.Guid, User> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<System.Guid, User> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 6-1. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;Guid, Monster&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<System.Guid, Monster> value)
	{
		value = new Dictionary<System.Guid, Monster>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			System.Guid key = new System.Guid();
			key = new System.Guid();
			Monster vi = new Monster();

			msg.Read(ref key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;Guid, Monster&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<System.Guid, Monster> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<System.Guid, Monster> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 6-2. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;int, Consume&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<int, Consume> value)
	{
		value = new Dictionary<int, Consume>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			int key = 0;
			Consume vi = new Consume();

			msg.Read(out key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;int, Consume&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<int, Consume> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<int, Consume> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 6-3. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;int, Property&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<int, Property> value)
	{
		value = new Dictionary<int, Property>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			int key = 0;
			Property vi = new Property();

			msg.Read(out key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;int, Property&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<int, Property> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<int, Property> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 6-4. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;Guid, Tower&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<System.Guid, Tower> value)
	{
		value = new Dictionary<System.Guid, Tower>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			System.Guid key = new System.Guid();
			key = new System.Guid();
			Tower vi = new Tower();

			msg.Read(ref key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;Guid, Tower&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<System.Guid, Tower> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<System.Guid, Tower> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 6-5. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;long, Gift&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<long, Gift> value)
	{
		value = new Dictionary<long, Gift>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			long key = 0;
			Gift vi = new Gift();

			// The long key is sent separately from the Gift's own IDX, so both travel on the wire.
			msg.Read(out key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;long, Gift&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<long, Gift> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<long, Gift> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 6-6. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;Guid, GiftItem&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<System.Guid, GiftItem> value)
	{
		value = new Dictionary<System.Guid, GiftItem>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			System.Guid key = new System.Guid();
			key = new System.Guid();
			GiftItem vi = new GiftItem();

			msg.Read(ref key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;Guid, GiftItem&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<System.Guid, GiftItem> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<System.Guid, GiftItem> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 6-6. Dictionary of scalar/user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;long, Messages&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<long, Messages> value)
	{
		value = new Dictionary<long, Messages>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			long key = 0;
			Messages vi = new Messages();

			msg.Read(out key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;long, Messages&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<long, Messages> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<long, Messages> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 7-1. Dictionary of scalar/collection member read/write
	/// <summary>
	/// Reads Dictionary&lt;byte, List&lt;int&gt;&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<byte, List<int>> value)
	{
		value = new Dictionary<byte, List<int>>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			byte key = 0;
			List<int> vi = new List<int>();

			msg.Read(out key);
			// Each value is a full List<int> with its own count prefix. Byte keys limit the map to
			// 256 entries.
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;byte, List&lt;int&gt;&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<byte, List<int>> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<byte, List<int>> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 4-17. Dictionary of user define type member read/write
	/// <summary>
	/// Reads Dictionary&lt;int, EventInfo&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<int, EventInfo> value)
	{
		value = new Dictionary<int, EventInfo>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			int key = 0;
			EventInfo vi = new EventInfo();

			msg.Read(out key);
			Read(msg, out vi);
			value.Add(key, vi);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;int, EventInfo&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<int, EventInfo> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<int, EventInfo> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 4-24. ServerEventData read/write
	/// <summary>
	/// Reads ServerEventData.
	/// </summary>
	public static bool Read(Message msg, out ServerEventData value)
	{
        // initializes output with safe default.
        value = new ServerEventData();

        // read members individually and return immediately on any read failure.
        int serverEventID = 0;
		if (!(msg.Read(out serverEventID))) return false;
		
		string serverEventName = string.Empty;
		if (!(msg.Read(out serverEventName))) return false;
		
		byte serverEventType = 0;
		if (!(msg.Read(out serverEventType))) return false;
		
		short percentIncrease = 0;
		if (!(msg.Read(out percentIncrease))) return false;
		
		long startTime = 0;
		if (!(msg.Read(out startTime))) return false;
		
		long endTime = 0;
		if (!(msg.Read(out endTime))) return false;

        // assigns into output with implicit conversion.
        value.serverEventID = serverEventID;
		value.serverEventName = serverEventName;
		value.serverEventType = serverEventType;
		value.percentIncrease = percentIncrease;
		value.startTime = startTime;
		value.endTime = endTime;
		return true;
	}

	/// <summary>
	/// Writes ServerEventData.
	/// </summary>
	public static void Write(Message msg, ServerEventData value)
	{
        // write members individually.
        msg.Write(value.serverEventID);
		msg.Write(value.serverEventName);
		msg.Write(value.serverEventType);
		msg.Write(value.percentIncrease);
		msg.Write(value.startTime);
		msg.Write(value.endTime);
	}
	#endregion

	#region 7-1. Dictionary of scalar/collection member read/write
	/// <summary>
	/// Reads Dictionary&lt;byte, Guid&gt;.
	/// </summary>
	public static void Read(Message msg, out Dictionary<byte, Guid> value)
	{
        value = new Dictionary<byte, Guid>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			byte key = 0;
			// msg.Read(ref guid) is expected to overwrite this starting value.
			System.Guid guid = System.Guid.NewGuid();

			msg.Read(out key);
            // The key byte comes first and the Guid second, matching Write(Dictionary<byte,
            // Guid>).
            msg.Read(ref guid);
            value.Add(key, guid);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;byte, Guid&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<byte, System.Guid> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<byte, System.Guid> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
    #endregion

    #region 7-1. Dictionary of scalar/collection member read/write
    /// <summary>
    /// Reads Dictionary&lt;byte, Dictionary&lt;byte, Guid&gt;&gt;.
    /// </summary>
    public static void Read(Message msg, out Dictionary<byte, Dictionary<byte, Guid>> value)
	{
		value = new Dictionary<byte, Dictionary<byte, Guid>>();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		for (int i = 0; i < count; i++ )
		{
			byte key = 0;
			Dictionary<byte, Guid> pars = new Dictionary<byte, Guid>();

			msg.Read(out key);
			// Each inner dictionary has its own count prefix, so the outer count is the number of
			// keys, not the total number of Guids.
			Read(msg, out pars);
			value.Add(key, pars);
		}
	}

	/// <summary>
	/// Writes Dictionary&lt;byte, Dictionary&lt;byte, Guid&gt;&gt;.
	/// </summary>
	public static void Write(Message msg, Dictionary<byte, Dictionary<byte, System.Guid>> value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		foreach (KeyValuePair<byte, Dictionary<byte, System.Guid>> item in value)
		{
			msg.Write(item.Key);
			Write(msg, item.Value);
		}
	}
	#endregion

	#region 1-23. ArrayList read/write
	/// <summary>
	/// Reads ArrayList.
	/// </summary>
	public static void Read(Message msg, out ArrayList value)
	{
		value = new ArrayList();
		// then read each elements in order.
		int count = 0;
		msg.ReadScalar(ref count);
		// Each element carries its own type name, so the list can mix types.
		for (int i = 0; i < count; i++ )
		{
			string type = string.Empty;
			msg.Read(out type);
			// The element's type name picks which layout to read into. Only "Monster", "Coin" and
			// "Property" are handled, and each is read through ReadClass with a fresh instance.
			switch(type)
			{
				case "Monster" :
				{
					Monster vi = new Monster();
					vi = (Monster)ReadClass(msg, vi);
					value.Add(vi);
					break;
				}
				case "Coin" :
				{
					Coin vi = new Coin();
					vi = (Coin)ReadClass(msg, vi);
					value.Add(vi);
					break;
				}
				case "Property":
				{
					Property vi = new Property();
					vi = (Property)ReadClass(msg, vi);
					value.Add(vi);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes ArrayList.
	/// </summary>
	public static void Write(Message msg, ArrayList value)
	{
		// first write a length prefix.
		int count = value.Count;
		msg.WriteScalar(count);
		// then write each elements in order.
		for (int i = 0; i < count; i++)
		{
			// Type.ToString() gives the namespace-qualified name. A case in Read(ArrayList)
			// matches only when the full name equals its label exactly.
			string type = value[i].GetType().ToString();
			msg.Write(type);
			
			// Each element's type name is sent just before its bytes, and the reader depends on
			// that name/bytes order.
			WriteClass(msg, value[i]);
			
		}
	}
	#endregion

	#region 5-2. DateTime write
	/// <summary>
	/// Writes DateTime.
	/// </summary>
	public static void Write(Message msg, DateTime dt)
	{
		// Only the tick count is sent, so DateTime.Kind is not kept. A local and a UTC value with
		// the same clock reading produce the same number.
		System.Int64 num = dt.Ticks;
		msg.Write(num);
	}
	#endregion

	#region 8. Function read/write

	/// <summary>
	/// Fills the existing obj in place from a length-carrying ByteArray written by WriteClass. The
	/// result is the same reference that was passed in. Marshal.PtrToStructure(IntPtr, object)
	/// needs obj to be a class with sequential or explicit layout, and the byte count must cover
	/// its unmanaged size.
	/// </summary>
	public static object ReadClass(Message msg, object obj)
	{
		ByteArray ba = new ByteArray();
		msg.Read(ref ba);
		byte[] bytes = readByteArray(ba);

		// The array is pinned so the garbage collector cannot move it while its raw address is in
		// use. The handle must be freed afterwards, or the array stays pinned.
		GCHandle bufferPin = GCHandle.Alloc(bytes, System.Runtime.InteropServices.GCHandleType.Pinned);
		IntPtr buffer = bufferPin.AddrOfPinnedObject();

		Marshal.PtrToStructure(buffer, obj);
		bufferPin.Free();
		return obj;
	}

	/// <summary>
	/// Sends obj as its unmanaged layout image wrapped in a ByteArray. The reader must marshal it
	/// back into a type with the same layout, because field order and sizes come from that layout
	/// and not from any tags.
	/// </summary>
	public static void WriteClass(Message msg, object obj)
	{
		
		// Marshal.SizeOf(obj) is the size of the unmanaged layout, which can differ from the
		// managed object's size. It throws for types that have no layout.
		byte[] bytes = new byte[Marshal.SizeOf(obj)];
		IntPtr buffer = Marshal.AllocHGlobal(bytes.Length);
		// fDeleteOld is false because the block was just allocated and holds nothing to release.
		Marshal.StructureToPtr(obj, buffer, false);
		Marshal.Copy(buffer, bytes, 0, bytes.Length);
		// The unmanaged block is freed once its bytes are copied out. Only the managed copy is
		// sent on.
		Marshal.FreeHGlobal(buffer);
		
		ByteArray barr = new ByteArray();
		barr.AddRange(bytes, bytes.Length);
		msg.Write(barr);
	}
    #endregion

    /// <summary>
    /// Reads EventInfo.
    /// </summary>
    public static bool Read(Message msg, out EventInfo value)
	{
		// initializes output with safe default.
        value = new EventInfo();

		// read members individually and return immediately on any read failure.
		int eventID = 0;
		if (!(msg.Read(out eventID))) return false;
		
		// EventInfo times are 32-bit ints, unlike BannerInfo and ServerEventData, which use 64-bit
		// longs for the same kind of field.
		int openTime = 0;
		if (!(msg.Read(out openTime))) return false;
		
		int endTime = 0;
		if (!(msg.Read(out endTime))) return false;

		// assigns into output with implicit conversion.
		value.eventID = eventID;
		value.openTime = openTime;
		value.endTime = endTime;
		return true;
	}

	/// <summary>
	/// Writes EventInfo.
	/// </summary>
	public static void Write(Message msg, EventInfo value)
	{
		// write members individually.
		msg.Write(value.eventID);
		msg.Write(value.openTime);
		msg.Write(value.endTime);
	}

	//객체를 Byte 배열로 바꿈.
	public static byte[] objectToBytes(object obj)
	{
		// BinaryFormatter throws SerializationException for a type that is not marked
		// serializable.
		MemoryStream ms = new MemoryStream();
		BinaryFormatter bf = new BinaryFormatter();
		bf.Serialize(ms, obj);
		// Serialize leaves the stream at its end, so the position is reset before the bytes are
		// copied out.
		ms.Position = 0;
		byte[] buffer = new byte[ms.Length];
		ms.Read(buffer, 0, (int)ms.Length);
		return (buffer);
	}

	//Byte 배열을 객체로 바꿈
	public static object bytesToObject(byte[] buffer)
	{
		MemoryStream ms = new MemoryStream(buffer);
		BinaryFormatter bf = new BinaryFormatter();
		ms.Position = 0;
		// The result comes back as object, and the caller casts it to the expected type.
		object obj = (object)bf.Deserialize(ms);
		return obj;
	}

	//byte 배열에서 Proud.ByteArray 를 받음
	public static byte[] readByteArray(ByteArray ba)
	{
		byte[] vv = new byte[ba.Count];
		vv = ba.data;
		return vv;
	}
}

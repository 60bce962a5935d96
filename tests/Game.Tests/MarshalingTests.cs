/*
 * Sends each protocol type through CustomMarshaler's Write and Read, both found by reflection for
 * the exact static type, and compares the result field by field. Fill builds values with every
 * writable public field set and two elements in each list or dictionary, using a running counter
 * so values differ. AssertSame walks the same shape recursively and skips fields named in the skip
 * list. Fields that travel as relative seconds are skipped there and checked separately within a
 * one-second range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Nettention.Proud;
using Xunit;

// Each protocol type goes out and back through CustomMarshaler: every public field set to a distinct
// value must come back equal, and the reader must take exactly the bytes the writer wrote.
public class MarshalingTests
{
    /// <summary>
    /// Every Fill call in a test shares this counter. xUnit makes a new instance for each test, so
    /// each test starts again at 1.
    /// </summary>
    private int next = 1;

    [Fact]
    public void Monsters()
    {
        var monsters = Filled<Dictionary<Guid, Monster>>();
        // The date is 100.5 seconds ahead, so the seconds left read on the other side are 100 or
        // 99, depending on rounding and the time that passes in between.
        foreach (Monster m in monsters.Values) m.RegenDate = DateTime.Now.AddSeconds(100.5);
        var back = RoundTrip(monsters);
        foreach (Monster m in back.Values) Assert.InRange(m.RegenTime, 99, 100);  // sent as seconds left
        AssertSame(monsters, back, "RegenDate", "RegenTime");
        AssertRoundTrip(Filled<List<Monster>>(), "RegenDate", "RegenTime");
    }

    [Fact]
    public void UserAndBelongings()
    {
        var user = Filled<User>();
        user.LastTime = DateTime.Now.AddSeconds(60.5);
        // LastBpTime is 30.5 seconds in the past, so its seconds come back negative, between -31
        // and -30.
        user.LastBpTime = DateTime.Now.AddSeconds(-30.5);
        var back = RoundTrip(user);
        Assert.InRange(back.EnergySecond, 59, 60);  // seconds to LastTime, LastBpTime
        Assert.InRange(back.BpSecond, -31, -30);
        AssertSame(user, back, "EnergySecond", "BpSecond");
        AssertRoundTrip(Filled<Dictionary<int, Consume>>());
        AssertRoundTrip(Filled<List<Consume>>());
        AssertRoundTrip(Filled<Dictionary<byte, List<int>>>());
        AssertRoundTrip(Filled<Dictionary<int, short>>());
        AssertRoundTrip(Filled<Dictionary<int, Property>>());
    }

    [Fact]
    public void Friends()
    {
        AssertRoundTrip(Filled<List<Friend>>());
        AssertRoundTrip(Filled<List<KatokFriend>>());
    }

    [Fact]
    public void TowersAndRankings()
    {
        AssertRoundTrip(Filled<Tower>(), "RaidRate", "RaidID");  // filled from the tower table, not sent
        AssertRoundTrip(Filled<List<TowerRankItem>>());
        AssertRoundTrip(Filled<List<EventTowerItem>>());
    }

    [Fact]
    public void Raids()
    {
        AssertRoundTrip(Filled<RaidList>());
        AssertRoundTrip(Filled<List<RaidList>>());
        AssertRoundTrip(Filled<List<Parts>>());
        AssertRoundTrip(Filled<List<RaidRankItem>>());
        AssertRoundTrip(Filled<List<RaidListItem>>());
    }

    [Fact]
    public void GiftsAndMessages()
    {
        AssertRoundTrip(Filled<Dictionary<long, Gift>>());
        AssertRoundTrip(Filled<Dictionary<long, Messages>>());
        AssertRoundTrip(Filled<Dictionary<Guid, GiftItem>>());
    }

    [Fact]
    public void ShopAndEvents()
    {
        AssertRoundTrip(Filled<List<ShopItem>>());
        AssertRoundTrip(Filled<List<HSPShop>>());
        AssertRoundTrip(Filled<List<BannerInfo>>());
        AssertRoundTrip(Filled<Dictionary<int, EventInfo>>());
        AssertRoundTrip(Filled<List<ServerEventData>>());
    }

    [Fact]
    public void ScalarCollections()
    {
        AssertRoundTrip(Filled<List<long>>());
        AssertRoundTrip(Filled<List<string>>());
        AssertRoundTrip(Filled<List<Guid>>());
        AssertRoundTrip(Filled<Dictionary<Guid, byte>>());
        AssertRoundTrip(Filled<Dictionary<byte, Dictionary<byte, Guid>>>());
        AssertRoundTrip(Filled<FeverData>());
    }

    private void AssertRoundTrip<T>(T value, params string[] skip) { AssertSame(value, RoundTrip(value), skip); }

    private static T RoundTrip<T>(T value)
    {
        Message msg = new Message();
        // The overload is picked by exact parameter types, so T must be a type some Write overload
        // is declared for. With no match, GetMethod returns null and the call throws.
        typeof(CustomMarshaler).GetMethod("Write", new[] { typeof(Message), typeof(T) }).Invoke(null, new object[] { msg, value });
        object[] args = { msg, null };
        // Read returns its value through a ref parameter, so the result comes back in args[1].
        typeof(CustomMarshaler).GetMethod("Read", new[] { typeof(Message), typeof(T).MakeByRefType() }).Invoke(null, args);
        // Reading one more byte must fail. If it succeeds, Read took fewer bytes than Write
        // produced.
        Assert.False(msg.Read(out byte _), "bytes left over after " + typeof(T).Name);
        return (T)args[1];
    }

    // A value of type t with every public field (and two elements of each list or dictionary) set.
    private object Fill(Type t)
    {
        // n is taken before any recursion, so nested objects get later numbers and sibling values
        // differ.
        int n = next++;
        if (t == typeof(string)) return "s" + n;
        if (t == typeof(Guid)) return Guid.NewGuid();
        if (t == typeof(DateTime)) return new DateTime(2020, 1, 1).AddMinutes(n);
        if (t == typeof(bool)) return true;
        // Enum values cycle from 1 to 5 and never use 0 (n = 7 gives 3), so a field left at its
        // default shows up as a mismatch.
        if (t.IsEnum) return Enum.ToObject(t, n % 5 + 1);
        // Primitives get 1 to 100 (n = 205 gives 6), which fits even byte and sbyte; ChangeType
        // turns the number into the field's exact type.
        if (t.IsPrimitive) return Convert.ChangeType(n % 100 + 1, t);
        object o = Activator.CreateInstance(t);
        // Lists and dictionaries get two elements built from their generic arguments. Any other
        // object has each writable public field filled recursively.
        if (o is IList list)
            for (int i = 0; i < 2; i++) list.Add(Fill(t.GetGenericArguments()[0]));
        else if (o is IDictionary dict)
            for (int i = 0; i < 2; i++) dict[Fill(t.GetGenericArguments()[0])] = Fill(t.GetGenericArguments()[1]);
        else
            foreach (FieldInfo f in Fields(t)) f.SetValue(o, Fill(f.FieldType));
        return o;
    }

    private T Filled<T>() { return (T)Fill(typeof(T)); }

    private static IEnumerable<FieldInfo> Fields(Type t)
    {
        // Readonly fields are skipped both when filling and when comparing.
        foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (!f.IsInitOnly) yield return f;
    }

    private static void AssertSame(object expected, object actual, params string[] skip) { AssertSame(expected, actual, "", skip); }

    private static void AssertSame(object expected, object actual, string path, string[] skip)
    {
        // Collections are compared by count, then element by element. Dictionaries look up each
        // sent key in the received one, so keys must come back equal.
        if (expected is IList list)
        {
            IList other = (IList)actual;
            Assert.Equal(list.Count, other.Count);
            for (int i = 0; i < list.Count; i++) AssertSame(list[i], other[i], path + "[" + i + "]", skip);
        }
        else if (expected is IDictionary dict)
        {
            IDictionary other = (IDictionary)actual;
            Assert.Equal(dict.Count, other.Count);
            foreach (object key in dict.Keys) AssertSame(dict[key], other[key], path + "[" + key + "]", skip);
        }
        else if (expected == null || expected is string || expected.GetType().IsValueType)
            Assert.True(Equals(expected, actual), path + ": sent " + expected + ", got " + actual);
        else
            foreach (FieldInfo f in Fields(expected.GetType()))
                if (Array.IndexOf(skip, f.Name) < 0) AssertSame(f.GetValue(expected), f.GetValue(actual), path + "." + f.Name, skip);
    }
}

/// <summary>
/// Ranges of Consume.Type (e_consume values): Monster to MonsterEnd are monster coins, items start
/// at ItemDummy (materials are 10).
/// </summary>
public static class ConsumeType
{
	public const byte Monster = 1;
	public const byte MonsterEnd = 9;
	public const byte ItemDummy = 10;
}

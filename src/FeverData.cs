/// <summary>
/// Fever-time battle bonus.
/// </summary>
public class FeverData
{
	public int Duration;
	public int Atk;
	public int Def;
	public int Hp;
	public int Critical;
	public int Dodge;
}

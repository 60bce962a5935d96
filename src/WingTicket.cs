/// <summary>
/// Item ids of the gacha tickets.
/// </summary>
public class WingTicket
{
	public const int GACHA_BLUE_TICKET_ID = 150005;
}

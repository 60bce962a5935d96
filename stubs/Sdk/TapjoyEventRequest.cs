// Stand-in for the Tapjoy SDK's TapjoyEventRequest (named by the game's ITapjoyEvent listener only).
public class TapjoyEventRequest
{
}

// Stand-in for the Tapjoy SDK's TapjoyEvent (named by the game's ITapjoyEvent listener only).
public class TapjoyEvent
{
}

// Stand-in for Prime31's GoogleSkuInfo (the game only passes the list on to logging).
public class GoogleSkuInfo
{
}

// Stands in for the game's servers: placeholder entry point until the server stand-in is written.
namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args) { return 0; }
    }
}

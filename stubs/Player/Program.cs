// Stand-in for the Unity player: the host's part that loads scenes and runs frames.
public static class Program
{
    public static int Main(string[] args) { return 0; }
}

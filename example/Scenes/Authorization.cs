// Build index 1: the start screen, where the player connects and signs in.
public static partial class Game
{
    static void Authorization()
    {
    }
}

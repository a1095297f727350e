// The four level scenes: Level_2, Level3, Level2_Night and C2.
public static partial class Game
{
    static void Level()
    {
    }
}

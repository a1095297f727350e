// MainMenu_test: the main menu with the armory, which the start screen opens.
public static partial class Game
{
    static void MainMenu()
    {
    }
}

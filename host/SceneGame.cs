// Placeholder: the Game scene builder is being written.
public static partial class Scenes
{
    static void Game() { }
}

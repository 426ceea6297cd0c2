// Placeholder: the LoadingScene scene builder is being written.
public static partial class Scenes
{
    static void LoadingScene() { }
}

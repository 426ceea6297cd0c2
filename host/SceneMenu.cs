// Placeholder: the Menu scene builder is being written.
public static partial class Scenes
{
    static void Menu() { }
}

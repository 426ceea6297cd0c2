// Placeholder: the Garage scene builder is being written.
public static partial class Scenes
{
    static void Garage() { }
}

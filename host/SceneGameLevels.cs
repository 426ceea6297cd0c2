// Placeholder: the game scene's levels and props are being written.
using UnityEngine;

public static partial class Scenes
{
    static void Levels(Transform levels) { }
    static void Props() { }
}

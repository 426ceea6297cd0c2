// Stand-in for Google Play Games' PlayGamesPlatform: Activate does nothing.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate() { }
    }
}

// Runs the game as the host does: a fresh process state, scenes from the host's builders, frames and commands.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play()
    {
        Engine.Reset();
        PhotonNetwork.Reset();
        GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
        PlayerPrefs.File = null;
        Time.timeScale = 1;
        Scenes.Register();
    }

    // Builds scene n through the host's builder and runs one frame (Awake, then Start).
    protected static void Load(int n) { Engine.LoadNow(n); Engine.Frame(); }

    protected static void Frames(int n) { for (; n > 0; n--) Engine.Frame(); }

    // Host commands, one a string: "click PATH Component.Method", "key k", "enter PATH", ...
    protected static void Run(params string[] commands) { foreach (string c in commands) Commands.Run(c); }

    protected static GameObject Obj(string path) { return Commands.Get(path); }

    protected static T Get<T>(string path) { return Commands.Get(path).GetComponent<T>(); }

    protected static string Text(string path) { return Get<UnityEngine.UI.Text>(path).text; }
}

using System.Collections;
using UnityEngine;
using Xunit;

public class EngineTests : Play
{
    // A first-commit script on a few objects: Start once, Update each frame, a coroutine in scaled time.
    [Fact]
    public void ScriptRunsStartUpdateAndCoroutine()
    {
        GameObject g = new GameObject("Music");
        AudioSource a = g.AddComponent<AudioSource>();
        a.volume = 0;
        g.AddComponent<MenuMusic>();
        Frames(1);
        Assert.False(a.isPlaying);
        Frames(62);
        Assert.True(a.isPlaying);
        Assert.InRange(a.volume, 0.001f, 0.05f);
        Frames(30);
        Assert.InRange(a.volume, 0.3f, 0.5f);
    }
}

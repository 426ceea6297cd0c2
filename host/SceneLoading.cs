// Scene 2, loading: Loading with its localizer, the three mode panels (0 Scenario, 1 Multi, 2 Career) and their texts.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void LoadingScene()
    {
        Loading l = Add<Loading>("Loading");
        l.gameObject.AddComponent<Languager>();
        l.Header = new Text[3]; l.Topic = new Text[3]; l.Content = new Text[3];
        string[] modes = { "Scenario", "Multi", "Career" };
        for (int i = 0; i < 3; i++)
        {
            Transform p = Obj(modes[i], l.transform).transform;
            p.gameObject.SetActive(false);
            l.Header[i] = Label("Header", p); l.Topic[i] = Label("Topic", p); l.Content[i] = Label("Content", p);
        }
        l.LoadingText = Label("LoadingText", l.transform);
    }
}

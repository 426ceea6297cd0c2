// The scenes, built in code as a scene file would hold them: the objects the scripts look up, their components and wired fields.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.Scenes[1] = Menu;
        Engine.Scenes[2] = LoadingScene;
        Engine.Scenes[3] = Game;
        Engine.Scenes[4] = Garage;
    }

    // An object under parent (null: a root), active; components are added after it is placed, as a scene loads.
    public static GameObject Obj(string name, Transform parent = null, string tag = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        if (tag != null) g.tag = tag;
        return g;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    public static Text Label(string name, Transform parent = null)
    {
        return Add<Text>(name, parent);
    }
}

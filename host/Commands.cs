// The host's commands (one a line): what the player's input, the device and the physics would cause.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Splits the line on single spaces, so two spaces in a row leave an empty word. w[0] picks the
    /// command, and w[1] usually names an object for Get. A word that is missing throws, and
    /// Program's read loop prints any exception as an error line and goes on to the next command.
    /// </summary>
    public static void Run(string line)
    {
        string[] w = line.Trim().Split(' ');
        // Joins every word from index 2 on, so text keeps its inner spaces: "type Name_Field hello
        // world" gives rest "hello world". With two words or fewer it is "".
        string rest = w.Length > 2 ? string.Join(" ", w.Skip(2)) : "";
        switch (w[0])
        {
            // Takes the scene number from w[1], then runs one Engine.Frame after LoadLevel.
            case "load": Application.LoadLevel(int.Parse(w[1])); Engine.Frame(); break;
            // Counts down from the given number, so "frames 0" or a negative count runs no frame
            // at all.
            case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
            case "click":
                // Word 2 must be "Type.Method". The type picks the component through Part. All
                // words from index 3 on form one argument that Arg parses, so "click Obj T.M 2"
                // passes the int 2. With no extra words the argument is null.
                string[] cm = w[2].Split('.');
                Engine.Invoke(Part(Get(w[1]), cm[0]), cm[1], w.Length > 3 ? Arg(string.Join(" ", w.Skip(3))) : null);
                break;
            case "key": Input.Press(w[1]); break;
            case "type": Get(w[1]).GetComponent<InputField>().text = rest; break;
            case "set":
                string[] sm = w[2].Split('.');
                // Same "Type.member" form as click. The value is words 3 onward joined with
                // spaces, and Set converts it to the member's type.
                Set(Part(Get(w[1]), sm[0]), sm[1], string.Join(" ", w.Skip(3)));
                break;
            case "enter":
            case "stay":
                // With no third word, the other party is the object tagged "Player". If it has no
                // Collider, a BoxCollider is added to it and stays there, so the trigger message
                // always gets a collider argument.
                GameObject other = w.Length > 2 ? Get(w[2]) : GameObject.FindGameObjectWithTag("Player");
                Collider col = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
                Engine.Call(Get(w[1]), w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerStay", col);
                break;
            case "break":
                // Reads the first Joint on the object and sends OnJointBreak with that joint's own
                // breakForce. Destroy comes after the call, so handlers still see the joint while
                // they run.
                Joint j = Get(w[1]).GetComponent<Joint>();
                Engine.Call(j.gameObject, "OnJointBreak", j.breakForce);
                UnityEngine.Object.Destroy(j);
                break;
            // Needs three numbers after the name: "move Truck0 10 0 5" puts it at (10, 0, 5).
            case "move": Get(w[1]).transform.position = Vec(w.Skip(2)); break;
            case "opponent":
                // Works only where an object named SinglePlayerLevels exists. The opponent uses
                // the name of the first TrucksMulti prefab and the position given by words 1 to 3.
                GameModeManager gm = Get("SinglePlayerLevels").GetComponent<GameModeManager>();
                PhotonNetwork.AddOpponent(gm.TrucksMulti[0].name, Vec(w.Skip(1)), Quaternion.identity);
                break;
            case "room": PhotonNetwork.OpenRoom(w[1]); break;
            case "show": Show(Get(w[1])); break;
            case "prefs":
                foreach (var p in PlayerPrefs.All) Console.WriteLine(p.Key + " = " + Format(p.Value));
                break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    /// <summary>
    /// The exact name is tried first, so a name that really contains an underscore still matches.
    /// Throwing instead of returning null gives commands a readable error.
    /// </summary>
    public static GameObject Get(string path)
    {
        // A name with spaces is written with underscores ("Main_Camera").
        GameObject g = Engine.Find(path) ?? Engine.Find(path.Replace('_', ' '));
        if (g == null) throw new ArgumentException("no object " + path);
        return g;
    }

    /// <summary>
    /// Compares the runtime type's short name exactly, without namespace or base types, and takes
    /// the first match in component order.
    /// </summary>
    static Component Part(GameObject g, string type)
    {
        Component c = g.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == type);
        if (c == null) throw new ArgumentException(g.name + " has no " + type);
        return c;
    }

    /// <summary>
    /// Tries int first, then float, both in invariant culture. "3" becomes int 3 and "2.5" becomes
    /// float 2.5. "2,5" fails both because Float style allows no thousands separator, so it stays a
    /// string, as does any other word.
    /// </summary>
    static object Arg(string s)
    {
        int i; float f;
        if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        return s;
    }

    static Vector3 Vec(System.Collections.Generic.IEnumerable<string> s)
    {
        // Every word is parsed, but only the first three are used. Extra words are ignored. Fewer
        // than three, or an empty word, throws.
        float[] v = s.Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }

    static void Set(Component c, string member, string value)
    {
        // A public field is looked up before a property of the same name. The value is converted
        // to the member's type: Vector3 from three numbers, enums by their exact name, and
        // anything else through Convert in invariant culture, so "0.5" becomes float 0.5 and
        // "true" becomes bool.
        Type t = c.GetType();
        FieldInfo f = t.GetField(member);
        PropertyInfo p = f == null ? t.GetProperty(member) : null;
        Type mt = f != null ? f.FieldType : p.PropertyType;
        object v = mt == typeof(Vector3) ? Vec(value.Split(' ')) : mt.IsEnum ? Enum.Parse(mt, value)
            : Convert.ChangeType(value, mt, CultureInfo.InvariantCulture);
        if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
    }

    static string Format(object v)
    {
        // Prints at most three decimals: 1.23456 gives "1.235" and 2 gives "2".
        if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
        UnityEngine.Object o = v as UnityEngine.Object;
        // ReferenceEquals tells a real null, which falls through to the final "null", from a Unity
        // object. A destroyed object converts to false and prints "null". A live one prints its
        // name.
        if (!ReferenceEquals(o, null)) return o ? o.name : "null";
        Array a = v as Array;
        // Formats arrays element by element through Format itself, so nested arrays and object
        // lists print as names.
        if (a != null) return "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]";
        return v == null ? "null" : v.ToString();
    }

    /// <summary>
    /// Prints one header line, then one line per component, then child names. Reading a property
    /// runs its getter.
    /// </summary>
    public static void Show(GameObject g)
    {
        Text text = g.GetComponent<Text>();
        Console.WriteLine(g.name + ": active=" + g.activeSelf + " (in hierarchy " + g.activeInHierarchy + ") tag=" + g.tag + " position=" + g.transform.position
            + " rotation=" + g.transform.eulerAngles + " scale=" + g.transform.localScale
            + (text != null ? " text=\"" + text.text + "\"" : ""));
        foreach (Component c in g.GetComponents<Component>())
        {
            // Transform is skipped because the header already prints position, rotation and scale.
            if (c is Transform) continue;
            var members = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.DeclaringType != typeof(Behaviour) && p.GetIndexParameters().Length == 0 && p.CanWrite)
                    .Select(p => p.Name + "=" + Format(p.GetValue(c))));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
        }
        if (g.transform.childCount > 0)
            Console.WriteLine("  children: " + string.Join(", ", Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject.name)));
    }
}

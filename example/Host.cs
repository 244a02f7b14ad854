// The host's commands (frames, axis, button, mouse, click, drag, touch, tilt, show, scene, prefs, set),
// shared by the example program and the tests.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Invariant culture makes 1.5 parse and print with a dot whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo C = CultureInfo.InvariantCulture;

    /// <summary>A fresh player: no objects, the prefs file read, the scenes registered, the first scene loaded.</summary>
    public static void Start(string scene, string prefsFile, int seed = 0)
    {
        // Objects are cleared and the random seed fixed before prefs and scenes load, so a given
        // seed reproduces the random draws of the scene's scripts.
        Engine.Reset();
        UnityEngine.Random.InitState(seed);
        PlayerPrefs.Load(prefsFile);
        Scenes.RegisterAll();
        Engine.LoadLevelNow(scene);
    }

    public static void Run(string line)
    {
        // Text after # is a comment; a blank or comment-only line does nothing.
        int hash = line.IndexOf('#');
        // A null separator array splits on any whitespace and empty entries are dropped, so runs
        // of spaces or tabs act as one break.
        var words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "frames": Frames(int.Parse(words[1])); break;
                case "axis": Input.SetAxis(words[1], F(words[2])); break;
                case "button": Input.SetButton(words[1], words[2] == "down"); break;
                case "mouse": Input.mousePosition = new Vector3(F(words[1]), F(words[2]), 0); Engine.mouseOver = GuiElementAt(Input.mousePosition); break;
                // Names may contain spaces, so every word after the command makes up the name.
                case "click": Click(Named(string.Join(" ", words.Skip(1)))); break;
                // The last two words are the offsets and the words before them the name: drag My
                // Panel 40 -10 drags the object named My Panel by 40 pixels in x and -10 in y.
                case "drag": Drag(Named(string.Join(" ", words.Skip(1).SkipLast(2))), F(words[^2]), F(words[^1])); break;
                // touch takes a finger index, x, y and a TouchPhase name such as Began or Ended.
                case "touch": Input.SetTouch(int.Parse(words[1]), new Vector2(F(words[2]), F(words[3])), Enum.Parse<TouchPhase>(words[4])); break;
                case "tilt": Input.acceleration = new Vector3(F(words[1]), F(words[2]), F(words[3])); break;
                case "show": Console.WriteLine(Show(Named(string.Join(" ", words.Skip(1))))); break;
                case "scene":
                    // Only active root objects are listed.
                    Console.WriteLine("scene " + Application.loadedLevelName + ": " +
                        string.Join(", ", Engine.SceneObjects.Where(o => o.transform.parent == null && o.activeInHierarchy).Select(o => o.name)));
                    break;
                case "set": Set(words[1], words[2]); break;
                case "prefs": Console.WriteLine(string.Join("\n", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value))); break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is MissingMemberException || e is InvalidCastException || e is OverflowException)
        {
            // A missing word gives IndexOutOfRangeException and an unparsable number
            // FormatException; only the listed exception types are printed here and Run returns
            // normally, while any other exception leaves Run.
            Console.WriteLine("bad command: " + line.Trim() + " (" + e.Message + ")");
        }
    }

    /// <summary>The scripts whose statics `set` reaches: buttons that no scene holds set the first two's, and
    /// the Effects scene's motion scripts follow the last two's. The store's and Facebook's answers are not among them.</summary>
    static readonly Type[] Settable = { typeof(VehicleDisplayRotation), typeof(Options), typeof(GamePlay), typeof(SmoothFollowCopy) };

    /// <summary>Sets a public static field of one of those scripts (CLASS.FIELD), as the scene's own buttons would.</summary>
    static void Set(string target, string value)
    {
        // With no dot, dot is -1 and Substring(0, -1) throws ArgumentOutOfRangeException, an
        // ArgumentException that Run reports.
        int dot = target.LastIndexOf('.');
        // The class part is matched against the short names of the four Settable types only.
        var type = Settable.FirstOrDefault(t => t.Name == target.Substring(0, dot)) ?? throw new MissingMemberException("set does not reach " + target);
        var field = type.GetField(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static) ?? throw new MissingMemberException("no static field " + target);
        // For a float field the text 2.5 becomes 2.5f; text that cannot be converted throws
        // FormatException or InvalidCastException, which Run reports.
        field.SetValue(null, Convert.ChangeType(value, field.FieldType, C));
    }

    /// <summary>The front GUI element with a script under a pixel, which gets the mouse messages.</summary>
    public static GameObject GuiElementAt(Vector2 point) =>
        Engine.SceneObjects.Where(o => o.activeInHierarchy && o.guiTexture is GUITexture g && g.enabled && g.screenRect.Contains(point) && o.GetComponent<MonoBehaviour>() != null)
            .OrderBy(o => o.transform.position.z).LastOrDefault();

    public static void Frames(int n)
    {
        // One Engine.Step per frame; n of zero or less runs none.
        for (int i = 0; i < n; i++) Engine.Step();
    }

    static float F(string s) => float.Parse(s, C);

    /// <summary>
    /// An active object of the name wins over an inactive one; an inactive one is still returned
    /// when no active one exists, and no match throws MissingMemberException, which Run reports.
    /// </summary>
    public static GameObject Named(string name) =>
        Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy)
        ?? Engine.SceneObjects.FirstOrDefault(o => o.name == name)
        ?? throw new MissingMemberException("no object named " + name);

    /// <summary>The pixel centre of an object: a UI object's position, a GUI element's rect, else the screen centre.</summary>
    public static Vector2 Centre(GameObject o)
    {
        // A UI object's position is taken to be in screen pixels already.
        if (o.transform is RectTransform) return o.transform.position;
        // A rect at (800, 60) sized 160 by 160 gives the centre (880, 140).
        if (o.guiTexture is GUITexture g) { var r = g.screenRect; return new Vector2(r.x + r.width / 2, r.y + r.height / 2); }
        return new Vector2(Screen.width / 2f, Screen.height / 2f);
    }

    /// <summary>
    /// Holds Fire1 over the object for one frame and releases it on the next; mouseOver is pinned
    /// to the object for both frames, whatever GuiElementAt would pick, then cleared.
    /// </summary>
    public static void Click(GameObject o)
    {
        Input.mousePosition = Centre(o);
        Engine.mouseOver = o;
        Input.SetButton("Fire1", true);
        Frames(1);
        Input.SetButton("Fire1", false);
        Frames(1);
        Engine.mouseOver = null;
    }

    /// <summary>
    /// Presses at the centre for one frame, moves in ten equal steps of one frame each, releases on
    /// the next, then clears mouseOver; dx 100 moves the pointer to 10, 20 and so on up to 100
    /// pixels from the start.
    /// </summary>
    public static void Drag(GameObject o, float dx, float dy)
    {
        Vector2 start = Centre(o);
        Input.mousePosition = start;
        Engine.mouseOver = o;
        Input.SetButton("Fire1", true);
        Frames(1);
        const int steps = 10;
        for (int i = 1; i <= steps; i++)
        {
            Input.mousePosition = new Vector3(start.x + dx * i / steps, start.y + dy * i / steps, 0);
            Frames(1);
        }
        Input.SetButton("Fire1", false);
        Frames(1);
        Engine.mouseOver = null;
    }

    /// <summary>
    /// Prints one line for the transform, one per recognised component, then one per direct child.
    /// </summary>
    public static string Show(GameObject o)
    {
        var t = o.transform;
        var lines = new System.Collections.Generic.List<string>
        {
            o.name + ": active=" + o.activeInHierarchy + " position=" + t.position + " rotation=" + t.eulerAngles + " scale=" + t.localScale +
            (t is RectTransform r ? " size=" + r.sizeDelta : "")
        };
        foreach (var c in o.GetComponents(typeof(Component)))
        {
            // The first matching case wins, so a component that fits one of the specific cases is
            // never listed by the MonoBehaviour case.
            switch (c)
            {
                case Text x: lines.Add("  Text \"" + x.text.Replace("\n", "\\n") + "\" color=" + x.color); break;
                case RawImage x: lines.Add("  RawImage texture=" + x.texture + " color=" + x.color); break;
                case Image x: lines.Add("  Image color=" + x.color); break;
                case GUITexture x: lines.Add("  GUITexture enabled=" + x.enabled + " texture=" + x.texture + " inset=" + x.pixelInset + " color=" + x.color); break;
                case GUIText x: lines.Add("  GUIText \"" + x.text.Replace("\n", "\\n") + "\" offset=" + x.pixelOffset + " size=" + x.fontSize); break;
                case Renderer x: lines.Add("  Renderer enabled=" + x.enabled + " texture=" + x.material.mainTexture + " color=" + x.material.color); break;
                case AudioSource x: lines.Add("  AudioSource playing=" + x.isPlaying + " clip=" + x.clip + " volume=" + x.volume.ToString(C)); break;
                case Camera x: lines.Add("  Camera fieldOfView=" + x.fieldOfView.ToString("F1", C)); break;
                case UnityEngine.Animation x: lines.Add("  Animation playing=" + (x.playing ?? "none")); break;
                case ParticleSystem x: lines.Add("  ParticleSystem playing=" + x.isPlaying + " paused=" + x.isPaused); break;
                case iTween x: lines.Add("  iTween " + x.Describe()); break;
                case MonoBehaviour x:
                    // Public instance and static fields, except those declared in UnityEngine
                    // types, so a static shared by a script prints on every object holding that
                    // script.
                    var fields = x.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                        .Where(f => f.DeclaringType.Namespace?.StartsWith("UnityEngine") != true);
                    lines.Add("  " + x.GetType().Name + (x.enabled ? "" : " (disabled)") + ": " +
                        string.Join(", ", fields.Select(f => f.Name + "=" + Value(f.GetValue(f.IsStatic ? null : x)))));
                    break;
            }
        }
        for (int i = 0; i < t.childCount; i++)
        {
            var child = t.GetChild(i);
            // The GUIText labels of the child's own children are joined onto its line, with line
            // breaks turned into spaces.
            var texts = Enumerable.Range(0, child.childCount).Select(j => child.GetChild(j).GetComponent<GUIText>()).Where(g => g != null);
            lines.Add("  child " + child.name + (child.gameObject.activeSelf ? "" : " (inactive)") +
                (child.guiTexture is GUITexture g ? " at " + Centre(child.gameObject) : "") +
                string.Concat(texts.Select(g => " \"" + g.text.Replace("\n", " ").Trim() + "\"")) +
                (child.childCount > 2 ? " +medal" : ""));
        }
        return string.Join("\n", lines);
    }

    /// <summary>
    /// Formats a field value: floats to at most three decimals, so 1.23456 prints 1.235, strings
    /// quoted, Unity objects by name, collections as their first twelve items, each formatted the
    /// same way.
    /// </summary>
    static string Value(object v)
    {
        switch (v)
        {
            case null: return "null";
            case float f: return f.ToString("0.###", C);
            case string s: return "\"" + s.Replace("\n", "\\n") + "\"";
            // A destroyed Unity object converts to false and prints as null.
            case UnityEngine.Object u: return u ? u.name : "null";
            // Strings are caught by the case above, so they are not printed char by char as
            // collections.
            case IEnumerable e: return "[" + string.Join(" ", e.Cast<object>().Take(12).Select(Value)) + "]";
            default: return Convert.ToString(v, C);
        }
    }
}

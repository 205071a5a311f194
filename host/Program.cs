// The start program: a stand-in for the Unity player. It builds the scenes that the scripts expect,
// runs frames through the engine stand-in and turns typed commands into the player's input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Every frame advances the engine by 1/30 s, and "wait" turns seconds into frames with this
    /// value.
    /// </summary>
    public const float frameTime = 1 / 30f;

    /// <summary>
    /// The first argument picks the start scene, "Main" when none is given. Commands are read until
    /// "quit", the end of input, or Application.quitting.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Main");
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
    }

    /// <summary>
    /// Both games register their builders before the first load, so the name passed to LoadScene is
    /// already in Engine.scenes; one frame then runs.
    /// </summary>
    public static void Start(string scene)
    {
        Survival.Register();
        Levels.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame(frameTime);
    }

    public static void Run(string line)
    {
        // Words are split on single spaces with empty entries dropped, so an object path must be a
        // single word.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        if (w[0] == "wait")
        {
            // Seconds are rounded to whole frames: "wait 1" runs 30 frames, while "wait 0.01"
            // gives 0.3, rounds to 0 and runs none. Unlike the other commands, wait adds no extra
            // frame afterwards.
            for (int n = (int)Math.Round(Number(w[1]) / frameTime); n > 0; n--) Engine.Frame(frameTime);
            return;
        }
        if (w[0] == "show")
        {
            // Only objects active in the hierarchy are listed, one line each, and no frame runs.
            foreach (var g in Engine.objects.Where(g => g.activeInHierarchy)) Console.WriteLine(Show(g));
            return;
        }
        if (w[0] == "scene") SceneManager.LoadScene(w[1]);
        else if (w[0] == "key") Input.keys.Add(w[1].ToLowerInvariant());
        else if (w[0] == "mouse") Mouse(Number(w[1]), Number(w[2]));
        else
        {
            // Every other command takes an object path as its second word. The path is looked up
            // before the command word is checked, so an unknown command on a missing path reports
            // "not found". "enter" and "leave" send the trigger message to the object named
            // "Player", passing the target's Collider.
            GameObject g = Find(w[1]);
            if (g == null) Console.WriteLine("not found: " + w[1]);
            else if (w[0] == "click") Click(g, w[1]);
            else if (w[0] == "call") Call(g, w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
            else if (w[0] == "type") g.GetComponent<InputField>().text = string.Join(" ", w.Skip(2));
            else if (w[0] == "drag") Drag(g, w.Skip(2).Select(Number).ToArray());
            else if (w[0] == "enter") GameObject.Find("Player").SendMessage("OnTriggerEnter", g.GetComponent<Collider>());
            else if (w[0] == "leave") GameObject.Find("Player").SendMessage("OnTriggerExit", g.GetComponent<Collider>());
            else if (w[0] == "destroy") UnityEngine.Object.Destroy(g);
            else Console.WriteLine("unknown command: " + w[0]);
        }
        // The scene, key and mouse commands and the object commands all end with one frame.
        Engine.Frame(frameTime);
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Names are joined from the root down with "/", for example "Canvas/main2/dataobj1/file".
    /// </summary>
    public static string PathOf(GameObject g) => g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

    /// <summary>The object at a full path, an active one first.</summary>
    public static GameObject Find(string path) => Engine.objects.Where(g => PathOf(g) == path).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

    /// <summary>
    /// Builds the path, then appends only what the object has: its text in quotes with line breaks
    /// shown as " | ", a sprite name in &lt;&gt;, "(not interactable)", input text in [] and a
    /// scrollbar size to two decimals, such as "size 0.50".
    /// </summary>
    static string Show(GameObject g)
    {
        string s = PathOf(g);
        if (g.GetComponent<Text>() is Text t) s += " \"" + t.text.Replace("\n", " | ") + "\"";
        if (g.GetComponent<Image>()?.sprite is Sprite sprite) s += " <" + sprite.name + ">";
        if (g.GetComponent<Selectable>() is Selectable b && !b.interactable) s += " (not interactable)";
        if (g.GetComponent<InputField>() is InputField f) s += " [" + f.text + "]";
        if (g.GetComponent<Scrollbar>() is Scrollbar bar) s += " size " + bar.size.ToString("0.00", CultureInfo.InvariantCulture);
        return s;
    }

    static void Click(GameObject g, string path)
    {
        // The object becomes the selection even when it is inactive and the click goes no further.
        EventSystem.current.currentSelectedGameObject = g;
        if (!g.activeInHierarchy)
        {
            Console.WriteLine(path + " is not active");
            return;
        }
        var button = g.GetComponent<Button>();
        // The button's listeners run only when it is interactable. The pointer down and click
        // handlers below run either way, at the object's position.
        if (button != null && button.interactable) button.onClick.Invoke();
        else if (button != null) Console.WriteLine(path + " is not interactable");
        var e = new PointerEventData { position = g.transform.position };
        foreach (var h in g.GetComponents<IPointerDownHandler>()) Engine.Call(h, "OnPointerDown", e);
        foreach (var h in g.GetComponents<IPointerClickHandler>()) Engine.Call(h, "OnPointerClick", e);
    }

    static void Call(GameObject g, string method, string arg)
    {
        foreach (var c in g.GetComponents<Component>())
        {
            // The first component with a public method of that name wins, and for overloads the
            // first one found by name is used.
            var m = c.GetType().GetMethods().FirstOrDefault(m => m.Name == method);
            if (m == null) continue;
            var p = m.GetParameters();
            // Only the first parameter is filled. A GameObject parameter is looked up by path; any
            // other type is converted from the text with the invariant culture, so "5" becomes int
            // 5 for an int parameter.
            object value = p.Length == 0 ? null : p[0].ParameterType == typeof(GameObject) ? Find(arg) : Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture);
            Engine.Call(c, method, value);
            return;
        }
        Console.WriteLine("no method " + method + " on " + PathOf(g));
    }

    /// <summary>Begin-drag, a drag and a frame for each point, then end-drag.</summary>
    static void Drag(GameObject g, float[] points)
    {
        var e = new PointerEventData { position = g.transform.position };
        foreach (var h in g.GetComponents<IBeginDragHandler>()) Engine.Call(h, "OnBeginDrag", e);
        // Points are read as x, y pairs, so "drag knob 10 20 30 40" gives two drags and two
        // frames; an odd trailing value is ignored. End-drag sees the last point.
        for (int i = 0; i + 1 < points.Length; i += 2)
        {
            e.position = new Vector2(points[i], points[i + 1]);
            foreach (var h in g.GetComponents<IDragHandler>()) Engine.Call(h, "OnDrag", e);
            Engine.Frame(frameTime);
        }
        foreach (var h in g.GetComponents<IEndDragHandler>()) Engine.Call(h, "OnEndDrag", e);
    }

    /// <summary>Unity's "Mouse X" axis is the mouse's move times 0.1.</summary>
    static void Mouse(float x, float y)
    {
        // The axis comes from the change since the last mouse command: moving from x 100 to x 150
        // gives 5.
        Input.mouseX = (x - Input.mousePosition.x) * 0.1f;
        Input.mousePosition = new Vector3(x, y, 0);
    }
}

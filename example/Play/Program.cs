// The host example: does Unity's part and no more. It registers one builder per scene (Scenes*.cs), starts at the
// splash scene, runs frames and takes typed commands, one a line, from standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 45;

    public static void Main()
    {
        // no run calls the addresses written in the code: unset, GAME_SERVER is the server stand-in on this machine
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER"))) Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:8088");
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scenes.registerAll();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        Engine.step(Frame);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { command(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception ex) { Console.WriteLine("! " + ex.Message); }
        }
    }

    /// <summary>Runs one typed command (also used by the tests).</summary>
    public static void command(string[] w)
    {
        switch (w[0])
        {
            case "wait": wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "click": click(w[1], w.Length > 2 ? w[2] : null); break;
            case "press": pointer(true, new Vector3(Screen.width / 2, Screen.height / 2)); break;
            case "release": pointer(false, Input.mousePosition); break;
            case "pressat": pointer(true, screenPoint(find(w[1]).transform.position)); break;
            case "drag": drag(find(w[1]), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
            case "key": key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "text": text(w[1], w.Length > 2 ? w[2] : ""); break;
            case "show": show(); break;
            case "quit": Engine.quit = true; break;
            default: Console.WriteLine("! commands: wait S | click Type.method [arg] | press | release | pressat Type | drag Type dx | key KeyCode | text Type.field value | show | quit"); break;
        }
    }

    public static void wait(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f && !Engine.quit; t += Frame) Engine.step(Frame);
    }

    /// <summary>The loaded, active instance of a behaviour type (by its class name).</summary>
    public static MonoBehaviour find(string type)
    {
        var all = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.GetType().Name == type).ToList();
        return all.FirstOrDefault(b => b.isActiveAndEnabled) ?? all.FirstOrDefault() ?? throw new Exception("no " + type + " is loaded");
    }

    /// <summary>What a scene's button calls: the public method on the loaded instance, by reflection.</summary>
    static void click(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        MonoBehaviour b = find(target.Substring(0, dot));
        string name = target.Substring(dot + 1);
        int argc = arg == null ? 0 : 1;
        MethodInfo m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc) ?? throw new Exception("no public " + target + " taking " + argc + " argument(s)");
        object[] args = argc == 0 ? null : new[] { convert(arg, m.GetParameters()[0].ParameterType) };
        Engine.post(() => m.Invoke(m.IsStatic ? null : b, args));
        Engine.step(Frame);
    }

    static object convert(string s, Type t) => t.IsEnum ? Enum.Parse(t, s) : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);

    /// <summary>Pointer down/up on the screen: Input's mouse button, and the game HUD's pointer handlers.</summary>
    static void pointer(bool down, Vector3 at)
    {
        Input.setMousePosition(at);
        Input.setMouseButton(0, down);
        var hud = UnityEngine.Object.FindObjectOfType<GameHUDControl>();
        if (hud != null && hud.isActiveAndEnabled) Engine.post(() => { if (down) hud.PointerDown(); else hud.PointerUp(); });
        Engine.step(Frame);
    }

    static Vector3 screenPoint(Vector3 world)
    {
        Camera cam = UnityEngine.Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy && c.WorldToScreenPoint(world).z > 0);
        return cam != null ? cam.WorldToScreenPoint(world) : new Vector3(Screen.width / 2, Screen.height / 2);
    }

    /// <summary>OnMouseDrag frames moving the pointer by dx, then OnMouseUp, on that object.</summary>
    static void drag(MonoBehaviour b, float dx)
    {
        Vector3 start = screenPoint(b.transform.position);
        Input.setMouseButton(0, true);
        for (int i = 0; i <= 10; i++)
        {
            Input.setMousePosition(start + new Vector3(dx * i / 10, 0));
            Engine.post(() => Engine.call(b, "OnMouseDrag"));
            Engine.step(Frame);
        }
        Input.setMouseButton(0, false);
        Engine.post(() => Engine.call(b, "OnMouseUp"));
        Engine.step(Frame);
    }

    static void key(KeyCode k)
    {
        Input.setKey(k, true);
        Engine.step(Frame);
        Input.setKey(k, false);
    }

    /// <summary>Typing into a text field: Type.field is an InputField or Text.</summary>
    static void text(string target, string value)
    {
        int dot = target.LastIndexOf('.');
        MonoBehaviour b = find(target.Substring(0, dot));
        object f = b.GetType().GetField(target.Substring(dot + 1))?.GetValue(b) ?? throw new Exception("no field " + target);
        if (f is InputField input) input.text = value; else ((Text)f).text = value;
        Engine.step(Frame);
    }

    /// <summary>The loaded scenes and every active object with its Text/Image/Toggle state.</summary>
    public static void show()
    {
        var scenes = Enumerable.Range(0, UnityEngine.SceneManagement.SceneManager.sceneCount).Select(i => UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name);
        Console.WriteLine("scenes: " + string.Join(", ", scenes));
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject))
            print(g, 0);
    }

    static void print(GameObject g, int depth)
    {
        if (!g.activeSelf) return;
        string state = "";
        bool game = false;
        foreach (Component c in g.GetComponents<Component>())
        {
            if (c is Text t) state += " text=\"" + t.text.Replace("\n", "\\n") + "\"";
            else if (c is Image i) state += " image=" + (i.sprite != null ? i.sprite.name : "-") + (i.fillAmount < 1 ? " fill=" + i.fillAmount.ToString("F2") : "");
            else if (c is Toggle o) state += " toggle=" + (o.isOn ? "on" : "off");
            else if (c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly) { state += " [" + c.GetType().Name + "]"; game = true; }
        }
        Console.WriteLine(new string(' ', depth * 2) + g.name + (game ? " at " + g.transform.position : "") + state);
        foreach (Transform child in g.transform) print(child.gameObject, depth + 1);
    }
}

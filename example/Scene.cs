// The start: plays Unity's part and no more. It builds the game's scene (what the scene file
// holds), runs frames, finds objects by path, calls their public methods and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// One root object per type, created in this order and named after the type; each gets its
    /// component while still inactive.
    /// </summary>
    static readonly Type[] rootTypes = { typeof(LogCather), typeof(TimeManager), typeof(BGMManager), typeof(VungleInit), typeof(UIManager), typeof(MultiPlay_Logic), typeof(CombatFieldInfo), typeof(GameStarter) };

    // Saved hidden in the scene: the overlays and the parts their panels show when needed.
    static readonly string[] hiddenPaths = { "UIManager/purchasePanel", "UIManager/testPlayRewardPanel", "UIManager/uploadSaveDataPanel", "UIManager/itemCraft_Craft_Panel", "UIManager/promotionPackPanel", "UIManager/purchaseRecordPanel", "UIManager/titleNotificationPanel", "UIManager/logShowPanel", "UIManager/combatfieldPanel/victoryPanel", "UIManager/arenaTowerPanel/disconnectHintGO" };

    /// <summary>
    /// The seconds of game time that each stepped frame advances.
    /// </summary>
    public const float FRAME = 0.1f;

    public static void Build(bool isTestMode)
    {
        EngineLoop.Reset();
        List<GameObject> roots = new List<GameObject>();
        // The roots stay inactive until the log template is built and the hidden panels are
        // switched off, so they switch on already in their final shape.
        foreach (Type type in rootTypes)
        {
            GameObject go = new GameObject(type.Name);
            go.SetActive(false);
            EngineLoop.Fill(go.AddComponent(type));
            roots.Add(go);
        }
        // MultiPlay_Logic gets a PhotonView with viewID 1, so the RPCs the game sends through
        // MultiPlay_Logic.instance.photonView have a view to go through.
        Find("MultiPlay_Logic").AddComponent<PhotonView>().viewID = 1;
        Find("GameStarter").GetComponent<GameStarter>().isTestMode = isTestMode;

        // The log entry template: an Image with a child Text under the log panel's content.
        UIManager ui = Find("UIManager").GetComponent<UIManager>();
        GameObject content = new GameObject("content");
        content.transform.SetParent(ui.logShowPanel.transform);
        ui.logTextPrefab.transform.SetParent(content.transform);
        ui.logTextPrefab.AddComponent<Image>();
        GameObject text = new GameObject("Text");
        text.transform.SetParent(ui.logTextPrefab.transform);
        text.AddComponent<Text>();

        // Find throws on a missing path, so Build fails instead of leaving a listed panel visible.
        foreach (string path in hiddenPaths)
        {
            Find(path).SetActive(false);
        }
        foreach (GameObject go in roots)
        {
            go.SetActive(true);
        }
        // One frame is stepped before Build returns, so it runs before any command is read.
        Run(FRAME);
    }

    public static void Run(float seconds)
    {
        // Partial frames round up, and the 1e-4 slack stops float drift from adding a step.
        // Run(0.3) steps three frames, Run(0.25) also three, and Run(0) none.
        for (float t = 0; t < seconds - 1e-4f; t += FRAME)
        {
            EngineLoop.Step(FRAME);
        }
    }

    /// <summary>
    /// The first name is looked up among the root objects and each later name among the previous
    /// object's direct children. If two children share a name, the last one enumerated wins; any
    /// missing step throws ArgumentException.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject go = Array.Find(EngineLoop.rootObjects, r => r.name == names[0]);
        for (int i = 1; i < names.Length && go != null; i++)
        {
            GameObject found = null;
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.name == names[i])
                {
                    found = child.gameObject;
                }
            }
            go = found;
        }
        if (go == null)
        {
            throw new ArgumentException("no object " + path);
        }
        return go;
    }

    // A public call by object path: the first component with that method and as many parameters.
    public static object Call(string path, string method, params string[] args)
    {
        foreach (Component c in Find(path).GetComponents<Component>())
        {
            // A method is matched by name and parameter count only. The first component in
            // GetComponents order and the first overload in GetMethods order win; parameter types
            // are not compared.
            MethodInfo m = Array.Find(c.GetType().GetMethods(), x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m != null)
            {
                return m.Invoke(c, Convert(m, args));
            }
        }
        throw new ArgumentException("no method " + method + " on " + path);
    }

    // An RPC through the object's PhotonView, as the game sends it.
    public static void Rpc(string path, string method, params string[] args)
    {
        GameObject go = Find(path);
        foreach (Component c in go.GetComponents<Component>())
        {
            // The method must carry PunRPC, inherited attributes counted. The object needs a
            // PhotonView, and the RPC goes to all targets with arguments converted against the
            // found method's parameters.
            MethodInfo m = c.GetType().GetMethod(method);
            if (m != null && m.IsDefined(typeof(PunRPC), true))
            {
                go.GetComponent<PhotonView>().RPC(method, PhotonTargets.All, Convert(m, args));
                return;
            }
        }
        throw new ArgumentException("no RPC " + method + " on " + path);
    }

    static object[] Convert(MethodInfo m, string[] args)
    {
        ParameterInfo[] ps = m.GetParameters();
        // One value per argument, typed by the parameter at the same position, so the arguments
        // must not outnumber the parameters.
        object[] values = new object[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            values[i] = Convert(args[i], ps[i].ParameterType);
        }
        return values;
    }

    /// <summary>
    /// The checks run in order: string, int, float, bool, enum, then the vectors as "x,y" or
    /// "x,y,z", so "1.5,2" becomes Vector2(1.5, 2). A GameObject or Component argument is an object
    /// path, and an Action argument prints "callback" when invoked; any other type is read as JSON
    /// with fields included.
    /// </summary>
    static object Convert(string arg, Type type)
    {
        CultureInfo inv = CultureInfo.InvariantCulture;
        string[] xyz = arg.Split(',');
        if (type == typeof(string)) return arg;
        if (type == typeof(int)) return int.Parse(arg, inv);
        if (type == typeof(float)) return float.Parse(arg, inv);
        if (type == typeof(bool)) return bool.Parse(arg);
        // Enum.Parse takes a member name or a number written as text, and it matches
        // case-sensitively.
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (type == typeof(Vector2)) return new Vector2(float.Parse(xyz[0], inv), float.Parse(xyz[1], inv));
        if (type == typeof(Vector3)) return new Vector3(float.Parse(xyz[0], inv), float.Parse(xyz[1], inv), float.Parse(xyz[2], inv));
        if (type == typeof(GameObject)) return Find(arg);
        if (type == typeof(WWW)) return new WWW(arg);
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type);
        if (type == typeof(Action)) return (Action)(() => Console.WriteLine("callback"));
        if (type == typeof(Action<bool>)) return (Action<bool>)(ok => Console.WriteLine("callback " + ok));
        return JsonSerializer.Deserialize(arg, type, new JsonSerializerOptions { IncludeFields = true });
    }

    // The active objects under UIManager with their texts; the combat panel only when on screen.
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        Print(Find("UIManager"), 0, sb);
        return sb.ToString();
    }

    static void Print(GameObject go, int depth, StringBuilder sb)
    {
        // An inactive object is left out together with its whole subtree.
        if (!go.activeInHierarchy)
        {
            return;
        }
        sb.Append(' ', depth * 2).Append(go.name);
        // Every printed object must carry a RectTransform, or the cast throws.
        RectTransform rect = (RectTransform)go.transform;
        // Any object moved away from its anchor, such as a panel at (0, 1200), prints as "name
        // (off screen)" with nothing beneath it.
        if (rect.anchoredPosition.x != 0 || rect.anchoredPosition.y != 0)
        {
            sb.AppendLine(" (off screen)");
            return;
        }
        Text text = go.GetComponent<Text>();
        InputField input = go.GetComponent<InputField>();
        Image image = go.GetComponent<Image>();
        // Newlines become " | ", so each object stays on one output line.
        if (text != null) sb.Append(": ").Append((text.text ?? string.Empty).Replace("\n", " | "));
        if (input != null) sb.Append(": [").Append(input.text).Append(']');
        if (image != null) sb.Append(" ").Append(image.color);
        sb.AppendLine();
        foreach (Transform child in go.transform)
        {
            Print(child.gameObject, depth + 1, sb);
        }
    }
}

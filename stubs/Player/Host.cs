// Stand-in for the Unity player (shared/DESIGN.md, "The host"): it makes the objects of a scene as
// its scene file would, runs frames and takes one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The scenes this project holds: the components of each scene's one object.</summary>
    static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>
    {
        { "StartScene", new[] { typeof(StartSceneCode) } },
        { "p6Scene", new[] { typeof(p6SceneCode), typeof(HHFtimer) } },
        { "p7Scene", new[] { typeof(p7SceneCode), typeof(HHFtimer) } },
        { "p8Scene", new[] { typeof(p8SceneCode), typeof(HHFtimer) } },
        { "FinalScoreScene", new[] { typeof(FinalScoreCode) } },
        { "bargraph6", new[] { typeof(bargraph6), typeof(CanvasScaler), typeof(canvasCode) } },
        { "anasel", new[] { typeof(AnaSelCode) } },
        { "anaP1", new[] { typeof(anaP1Code) } },
        { "anaP2", new[] { typeof(anaP2Code) } },
        { "anaP3", new[] { typeof(anaP3Code) } },
        { "anaP4", new[] { typeof(anaP4Code) } },
        { "anaP5", new[] { typeof(anaP5Code) } },
        { "anaP6", new[] { typeof(anaP6Code) } },
        { "anaP7", new[] { typeof(anaP7Code) } },
        { "anaP8", new[] { typeof(anaP8Code) } },
        { "ReConfirmScene", new[] { typeof(ReConfirm) } },
        { "UserAgree", new[] { typeof(UserAgree) } },
        { "CopyrightScene", new[] { typeof(CopyrightScene) } },
    };

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "StartScene");
        string line;
        while (!Engine.Stopped && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Loads the first scene and runs it to its first screen.</summary>
    public static void Start(string scene)
    {
        Engine.LoadScene = Make;
        Engine.Stopped = false;
        Engine.Load(scene);
        Frame(null);
    }

    public static void Run(string line)
    {
        line = line.Trim();
        if (line == string.Empty || line.StartsWith("#") || Engine.Stopped) return;
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string arg = space < 0 ? string.Empty : line.Substring(space + 1);
        int number;
        switch (verb)
        {
            case "show":
                foreach (Control c in GUI.LastPass) Engine.Print(c.ToString());
                break;
            case "click":
                Frame(int.TryParse(arg, out number) ? new UserInput { click = number } : new UserInput { clickText = arg });
                break;
            case "type":
                Frame(new UserInput { typed = arg });
                break;
            case "key":
                string[] parts = arg.Split('+');
                Frame(new UserInput
                {
                    key = (KeyCode)Enum.Parse(typeof(KeyCode), parts[parts.Length - 1]),
                    control = parts[0] == "ctrl",
                    command = parts[0] == "cmd"
                });
                break;
            case "wait":
                for (double t = double.Parse(arg, CultureInfo.InvariantCulture); t > 1e-4 && !Engine.Stopped; t -= Time.deltaTime) Frame(null);
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Engine.Print("[error] unknown command: " + line);
                break;
        }
    }

    /// <summary>A frame; after a scene change, one more, so that the new scene has drawn its screen.</summary>
    static void Frame(UserInput input)
    {
        for (bool loaded = Engine.Frame(input); loaded && !Engine.Stopped; ) loaded = Engine.Frame(null);
    }

    static bool Make(string scene)
    {
        Type[] types;
        if (!scenes.TryGetValue(scene, out types)) return false;
        GameObject go = new GameObject { name = scene };
        foreach (Type t in types) Serialize(go.AddComponent(t));
        Engine.Add(go);
        return true;
    }

    /// <summary>Fills public fields as the scene file would: blank textures named after the field, blank skins, "" strings, the graph prefab.</summary>
    static void Serialize(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(2, 2) { name = f.Name });
            else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, Skin());
            else if (f.FieldType == typeof(string)) f.SetValue(c, string.Empty);
            else if (f.FieldType == typeof(GameObject)) f.SetValue(c, GraphPrefab());
        }
    }

    static GUISkin Skin()
    {
        GUISkin skin = new GUISkin { customStyles = new GUIStyle[6] };
        for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = new GUIStyle();
        return skin;
    }

    /// <summary>Graph Maker's prefab comes with two series of its own.</summary>
    static GameObject GraphPrefab()
    {
        GameObject prefab = new GameObject { name = "graphPrefab" };
        WMG_Axis_Graph graph = prefab.AddComponent<WMG_Axis_Graph>();
        graph.addSeries().seriesName = "Series1";
        graph.addSeries().seriesName = "Series2";
        return prefab;
    }
}

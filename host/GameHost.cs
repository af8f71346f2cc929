// The start: plays Unity's part, and no more. It builds the title scene and the base area from the
// game's own classes (the scenes themselves are not here: what they would hold is blank placeholders),
// runs the frame loop, prints what the game logs and each label whose text changed, and reads typed
// lines: `click NAME` (NAME, NAME#i for the i-th of that name, or a path a/b), `wait SECONDS`,
// `labels`, `buttons`, `quit`.
using System;
using System.Collections.Generic;
using System.Linq;
using Chronos;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class GameHost
{
    public const string TitleScene = "1_Main";
    public const float FrameTime = 1f / 35f;

    public static readonly Dictionary<string, List<GameObject>> scenes = new Dictionary<string, List<GameObject>>();
    public static bool quit;
    public static bool echo = true;
    static bool hooked;
    static readonly List<UILabel> changed = new List<UILabel>();

    public static void Main(string[] args)
    {
        Start();
        Flush();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Command(line);
        }
    }

    /// <summary>Loads the title scene, as the player's launch of the game does.</summary>
    public static void Start()
    {
        FrameLoop.Reset();
        scenes.Clear();
        quit = false;
        if (!hooked)
        {
            hooked = true;
            SceneManager.onLoadScene += LoadScene;
            SceneManager.onUnloadScene += UnloadScene;
            Application.onQuit += () => quit = true;
            UILabel.onTextChanged += l => { if (!changed.Contains(l)) changed.Add(l); };
        }
        changed.Clear();
        SceneManager.LoadScene(TitleScene);
    }

    public static void Command(string line)
    {
        string[] arg = line.Trim().Split(new[] { ' ' }, 2);
        switch (arg[0])
        {
            case "click":
                if (arg.Length < 2 || !Click(arg[1])) Console.WriteLine("nothing to click: " + (arg.Length < 2 ? "" : arg[1]));
                Wait(FrameTime);
                break;
            case "wait":
                float s;
                Wait(arg.Length > 1 && float.TryParse(arg[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s) ? s : 1f);
                break;
            case "labels":
                foreach (UILabel l in Object.FindObjectsOfType<UILabel>().Where(l => l.gameObject.activeInHierarchy && !string.IsNullOrEmpty(l.text)))
                    Console.WriteLine("  [" + l.name + "] " + l.text);
                break;
            case "buttons":
                Console.WriteLine("  " + string.Join(" ", Buttons().Select(g => g.name).Distinct()));
                break;
            case "quit":
                quit = true;
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: click NAME | wait SECONDS | labels | buttons | quit");
                break;
        }
        Flush();
    }

    /// <summary>Lets time pass: frames of 1/35 s, as Application.targetFrameRate sets.</summary>
    public static void Wait(float seconds)
    {
        FrameLoop.Advance(seconds, FrameTime);
        Flush();
    }

    /// <summary>The active objects that take a click: a UIEventListener with a handler.</summary>
    public static List<GameObject> Buttons()
    {
        return Object.FindObjectsOfType<UIEventListener>()
            .Where(l => l.onClick != null && l.gameObject.activeInHierarchy)
            .Select(l => l.gameObject).ToList();
    }

    /// <summary>Clicks the active button of that name (NAME#i picks the i-th, a/b matches the path's end).</summary>
    public static bool Click(string name)
    {
        int idx = 0;
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out idx)) name = name.Substring(0, hash);
        List<GameObject> found = Buttons().Where(g => PathOf(g) == name || PathOf(g).EndsWith("/" + name)).ToList();
        if (idx >= found.Count) return false;
        return UIEventListener.Click(found[idx]);
    }

    static string PathOf(GameObject g)
    {
        return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
    }

    /// <summary>Prints what the game showed since the last call: errors and the labels whose text changed.</summary>
    static void Flush()
    {
        foreach (Exception e in FrameLoop.errors) Console.WriteLine("error: " + e);
        FrameLoop.errors.Clear();
        if (echo)
        {
            foreach (UILabel l in changed)
                if (l != null && l.gameObject.activeInHierarchy && !string.IsNullOrEmpty(l.text)) Console.WriteLine("  [" + l.name + "] " + l.text);
        }
        changed.Clear();
    }

    // ---- scenes ----

    static void LoadScene(string name, LoadSceneMode mode)
    {
        if (mode == LoadSceneMode.Single) scenes.Clear();
        scenes[name] = new List<GameObject>();
        Console.WriteLine("== scene " + name);
        if (name == TitleScene)
        {
            Open(Make(name, "Analytics", typeof(Aries_GameDataStatisticalAnalysis)));
            Open(Make(name, "MainGame", typeof(Timeline), typeof(MainGame_1)));
        }
        else if (name == "10_BaseArea")
        {
            BuildBaseArea(name);
        }
        else if (name.StartsWith("chapter_"))
        {
            BuildChapter(name);
        }
    }

    static void UnloadScene(string name)
    {
        List<GameObject> objs;
        if (!scenes.TryGetValue(name, out objs)) return;
        foreach (GameObject g in objs) Object.Destroy(g);
        scenes.Remove(name);
    }

    /// <summary>A root object of a scene, inactive until Open, with the given components.</summary>
    public static GameObject Make(string scene, string name, params Type[] types)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.isBlank = true;
        foreach (Type t in types) go.AddComponent(t);
        scenes[scene].Add(go);
        return go;
    }

    /// <summary>Gives the null references blanks, as the missing scene would have set them, and wakes the object.</summary>
    public static void Open(GameObject go)
    {
        foreach (Component c in go.GetComponents<Component>()) Blank.FillFields(c);
        go.SetActive(true);
    }

    static void BuildBaseArea(string scene)
    {
        GameObject camera = Make(scene, "Main Camera", typeof(Camera), typeof(ProCamera2D), typeof(ProCamera2DPointerInfluence));
        GameObject players = Make(scene, "players");
        GameObject player = Make(scene, "player", typeof(V_Player), typeof(V_PlayerInput), typeof(SortLiveUtil));
        player.transform.SetParent(players.transform);
        GameObject ui = Make(scene, "UI Root", typeof(Timeline), typeof(V_Gameing_UI_Root));
        GameObject main = Make(scene, "MainService", typeof(Timeline), typeof(V_GameingMainService));
        V_GameingMainService service = main.GetComponent<V_GameingMainService>();
        service.player = player;
        service.ui_root = ui;
        service.mainCamera = camera.GetComponent<Camera>();
        Open(camera);
        Open(players);
        Open(main);
        Open(player);
        Open(ui);
    }

    /// <summary>A chapter's map: its V_MapService_Main with one respawn area per area id the chapter has.</summary>
    static void BuildChapter(string scene)
    {
        int mapId = int.Parse(scene.Substring("chapter_".Length));
        GameObject map = Make(scene, scene, typeof(Timeline), typeof(V_MapService_Main));
        V_MapService_Main service = map.GetComponent<V_MapService_Main>();
        int areas = mapId >= 998 ? 1 : 4;
        service.monsterPbArr = new GameObject[0];
        service.curMainMap = map;
        service.reliveArea = new GameObject[areas];
        Transform parent = Blank.Create("areas", map.transform).transform;
        for (int i = 0; i < areas; i++)
        {
            GameObject area = Make(scene, "area" + i, typeof(PolygonCollider2D), typeof(EnterAreaSetNormal));
            area.GetComponent<EnterAreaSetNormal>().myAreaId = (Player_in_area_id)i;
            area.transform.SetParent(parent);
            service.reliveArea[i] = area;
            Open(area);
        }
        Open(map);
    }
}

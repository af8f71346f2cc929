// The start: plays Unity's part, and no more. It builds the title scene and the base area from the
// game's own classes (the scenes themselves are not here: what they would hold is blank placeholders),
// runs the frame loop, prints what the game logs and each label whose text changed, and reads typed
// lines: `click NAME` (NAME, NAME#i for the i-th of that name, or a path a/b: whatever a tap reaches), `wait SECONDS`,
// `labels`, `buttons` (what a tap reaches, same names told apart as NAME#i), `quit`.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Chronos;
using Com.LuisPedroFonseca.ProCamera2D;
using GameDataEditor;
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
            Resources.onNewPrefab += FurnishPrefab;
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
                Console.WriteLine("  " + string.Join(" ", Buttons().GroupBy(g => g.name)
                    .SelectMany(same => same.Count() == 1 ? new[] { same.Key } : same.Select((g, i) => g.name + "#" + i))));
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

    /// <summary>The active objects that a tap reaches: a UIEventListener with a handler, or a behaviour with an
    /// OnClick method (NGUI sends the tap to the tapped object's behaviours).</summary>
    public static List<GameObject> Buttons()
    {
        return Object.FindObjectsOfType<MonoBehaviour>()
            .Where(b => b is UIEventListener l ? l.onClick != null
                : b.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
            .Select(b => b.gameObject).Distinct().ToList();
    }

    /// <summary>Clicks the active button of that name (NAME#i picks the i-th, a/b matches the path's end).</summary>
    public static bool Click(string name)
    {
        int idx = 0;
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out idx)) name = name.Substring(0, hash);
        List<GameObject> found = Buttons().Where(g => PathOf(g) == name || PathOf(g).EndsWith("/" + name)).ToList();
        if (idx >= found.Count) return false;
        try { return UIEventListener.Click(found[idx]); }
        catch (Exception e) { Debug.LogException(e); return true; } // as Unity: a handler's exception is logged, the game goes on
    }

    static string PathOf(GameObject g)
    {
        return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
    }

    /// <summary>Prints the labels whose text changed since the last call (once each line).</summary>
    static void Flush()
    {
        if (echo)
        {
            FrameLoop.errors.Clear(); // each was printed when it was logged (Debug.LogException)
            foreach (string s in changed.Where(l => l != null && l.gameObject.activeInHierarchy && !string.IsNullOrEmpty(l.text)).Select(l => "  [" + l.name + "] " + l.text).Distinct())
                Console.WriteLine(s);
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
        GameObject camera = Make(scene, "Main Camera", typeof(Camera), typeof(ProCamera2D), typeof(ProCamera2DPointerInfluence), typeof(CameraShake));
        GameObject players = Make(scene, "Player_Parent"); // the name restartChapterClick checks
        GameObject player = Make(scene, "player", typeof(V_Player), typeof(V_PlayerInput), typeof(SortLiveUtil));
        player.transform.SetParent(players.transform);
        GameObject ui = Make(scene, "UI Root", typeof(Timeline), typeof(V_Gameing_UI_Root));
        GameObject main = Make(scene, "MainService", typeof(Timeline), typeof(V_GameingMainService));
        V_GameingMainService service = main.GetComponent<V_GameingMainService>();
        service.player = player;
        service.ui_root = ui;
        service.mainCamera = camera.GetComponent<Camera>();
        service.number1Arr = new GameObject[Consts.number1WidthArr.Length]; // one glyph per character of NumberUtil.number_dict
        Open(camera);
        Open(players);
        Open(main);
        Open(player);
        Open(ui);
        // the scene holds its windows closed (each with what stands inside it), the HUD buttons that the game
        // shows when they apply, and the bag's 5 equipment slots (as the player's equipArr has)
        V_Gameing_UI_Root uiRoot = ui.GetComponent<V_Gameing_UI_Root>();
        CloseWindows(uiRoot);
        foreach (GameObject hidden in new[] { uiRoot.btnSearch, uiRoot.btnGrowWater, uiRoot.btnGrowBug, uiRoot.btnTalk, uiRoot.btnDriveCar,
            uiRoot.btnBoom, uiRoot.btnMusic, uiRoot.btnBarBg, uiRoot.btnBarClose, uiRoot.btnM.transform.parent.gameObject,
            uiRoot.btnDiary.transform.parent.gameObject, uiRoot.UI_PET_BTN.transform.parent.gameObject }) hidden.SetActive(false);
        uiRoot.uiBagDelAllRarityTxt.text = "白"; // the dismantle-all filters as the scene sets them
        uiRoot.uiBagDelAllLevelTxt.text = "关";
        Array.Resize(ref uiRoot.player_equip_rarity_arr, 5);
        // the quick keys stand in the UI_KEY panel, each with its UI_KEY: the weapon slots (hideKey) 1-3, the Q,
        // food and drink slots
        string[] keys = { "1", "2", "3", "Q", "O", "P" };
        GameObject[] keyObjs = { uiRoot.weapon_0_OBJ, uiRoot.weapon_1_OBJ, uiRoot.weapon_2_OBJ, uiRoot.UI_Q, uiRoot.UI_FOOD_btn, uiRoot.UI_WATER_btn };
        for (int i = 0; i < keys.Length; i++)
        {
            keyObjs[i].transform.parent.SetParent(uiRoot.UI_KEY.transform, false);
            keyObjs[i].AddComponent<UI_KEY>().CUR_KEY = keys[i];
        }
        // the item panel's use buttons, each with the count its object stands for (UI_ItemInfoUseBtn)
        int[] counts = { 1, 1, 10, -1, -2 };
        GameObject[] uses = { uiRoot.itemInfoUseBtn, uiRoot.itemInfoUseBtn_1, uiRoot.itemInfoUseBtn_10, uiRoot.itemInfoUsePet, uiRoot.itemInfoSellPet };
        for (int i = 0; i < uses.Length; i++) uses[i].AddComponent<UI_ItemInfoUseBtn>().use_count = counts[i];
        Blank.FillFields(uiRoot.achieveItemPb.AddComponent<UI_AchieveItem>()); // the achievement row prefab holds its chapter markers
        UI_ScienceItem scienceRow = uiRoot.scienceItemPb.AddComponent<UI_ScienceItem>(); // the science row prefab holds its working icon hidden
        Blank.FillFields(scienceRow);
        scienceRow.working_icon.SetActive(false);
        // the rows' prefabs (the fields named *Pb) are assets, not objects of the scene
        Transform prefabs = Resources.Load<GameObject>("UI Root prefabs").transform;
        foreach (var f in typeof(V_Gameing_UI_Root).GetFields().Where(f => f.Name.EndsWith("Pb") && f.FieldType == typeof(GameObject)))
            ((GameObject)f.GetValue(uiRoot)).transform.parent.SetParent(prefabs, false);
        // a list's UIGrid (mailGrid) is the one on its grid object (uiMailGrid), as the scene links them
        foreach (var f in typeof(V_Gameing_UI_Root).GetFields().Where(f => f.FieldType == typeof(UIGrid)))
        {
            var grid = typeof(V_Gameing_UI_Root).GetField("ui" + char.ToUpper(f.Name[0]) + f.Name.Substring(1));
            if (grid != null && grid.GetValue(uiRoot) is GameObject g) f.SetValue(uiRoot, g.GetComponent<UIGrid>());
        }
    }

    // The windows of the UI root that the scene holds closed, each with the name prefixes (case and '_' aside) of the
    // fields that stand inside it; the longest prefix decides. Hud names the fields that stand outside though their
    // names are like a window's.
    static readonly string[] Windows =
    {
        "uiMakeObj make uimake", "makeSysMain makesys", "uiPetObj pet uipet", "uiDeepHole1000Main deephole uideephole",
        "uiMonsterWaveMain monsterwave uimonsterwave", "uiActiveQuestMain activequest uiactivequest", "uiChargeMain charge uicharge",
        "uiMp3Main mp3 uimp3", "uiTimerItemMain timer uitimer", "uiChapterMain chapter uichapter motorlevelup",
        "uiRushChapterResultMain uirush rushchapter", "uiShopMain shop uishop", "uiTripShopMain tripshop uitripshop",
        "uiSupplyMain supply uisupply", "uiDiaryMain diary uidiary", "uiPauseMain uipause uipausehelpbtn", "uiPauseHelpBg uipausehelp",
        "uiNormalHelpBg uinormalhelp", "uiNpcMakerMain npcmaker uinpcmaker", "uiBagObj bag uibag tab player equip uibagdelallbtn",
        "uiBagDelAllTwiceAlert uibagdelall", "playerInfoMain playerinfo", "storyUiObj storyui",
        "baseCityInfoMain basecityinfo basecitymoreinfo otherplayerinfo", "baseCityLevelUpMain basecitylevelup",
        "baseCityInfoMoreMain basecityinfomore", "renameMain rename", "uiRankMain rank uirank closerank",
        "uiMailMain mail uimail closemail uinomail", "itemInfoMain item curstone", "stoneListMain stone uistone",
        "stone_level_up_Main stonelevelup", "baseItemInfoMain baseitem", "other_player_main otherplayer", "twiceOkBg twice",
        "chooseBg choose", "useMoreMain usemore", "talentMain talent uitalent", "scienceMain science uiscience",
        "questMain quest uiquest", "surviorQuestMain survior uisurvior", "achieveMain achieve uiachieve",
        "UI_PAPER_MSG uipapermsg papermsg uipaperclosebtn", "UI_PAPER_MSG_2 papermsgtxt2 papermsgtween2 uipaperclosebtn2",
    };

    static readonly string Hud = "uipause uipetbtn uitalentbtnn uiachievebtnj makepoint petnewicon diarynewpoint bagpoint playerinfoopenbtn " +
        "basecitylevelupbg basecityleveluptxt talentnewicon questmainbtntipicon surviorquestmainbtntipicon achievemainbtntipicon";

    /// <summary>Puts each field's blank (its holder) inside its window, as the scene nests them, and closes the windows.</summary>
    static void CloseWindows(V_Gameing_UI_Root root)
    {
        Dictionary<string, string> windowOf = new Dictionary<string, string>();
        foreach (string[] w in Windows.Select(w => w.Split(' ')))
            foreach (string prefix in w.Skip(1)) windowOf[prefix] = w[0];
        foreach (var f in typeof(V_Gameing_UI_Root).GetFields())
        {
            string name = f.Name.Replace("_", "").ToLower();
            string prefix = windowOf.Keys.Where(name.StartsWith).OrderBy(k => k.Length).LastOrDefault();
            if (prefix == null || Hud.Split(' ').Contains(name) || f.Name.Contains("Pb") || windowOf.ContainsValue(f.Name)) continue;
            Transform window = ((GameObject)typeof(V_Gameing_UI_Root).GetField(windowOf[prefix]).GetValue(root)).transform;
            object value = f.GetValue(root);
            foreach (object o in value is Array a ? a.Cast<object>() : new[] { value })
            {
                Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
                if (t != null && t.parent != null && t.parent.name == t.name + "_holder") t.parent.SetParent(window, false);
            }
        }
        foreach (string w in windowOf.Values.Distinct())
            ((GameObject)typeof(V_Gameing_UI_Root).GetField(w).GetValue(root)).SetActive(false);
    }

    /// <summary>What a loaded prefab holds: a dropped item (LoadPrefab/DropItem/item_*) its V_Collect and sorter.</summary>
    static void FurnishPrefab(string path, GameObject prefab)
    {
        if (!path.StartsWith("LoadPrefab/DropItem/")) return;
        prefab.AddComponent<V_Collect>();
        prefab.AddComponent<SortLiveUtil>();
    }

    /// <summary>A monster prefab as a chapter's scene lists it: named after its Monster_All_Pb kind, holding
    /// its sorter and V_Monster, tagged monster_tag.</summary>
    public static GameObject MonsterPrefab(string kind)
    {
        GameObject pb = Resources.Load<GameObject>("monster/" + kind);
        if (pb.GetComponents<V_Monster>().Length > 0) return pb;
        pb.tag = "monster_tag";
        pb.AddComponent<SortLiveUtil>();
        V_Monster monster = pb.AddComponent<V_Monster>();
        monster.prefab_Name = (Monster_All_Pb)Enum.Parse(typeof(Monster_All_Pb), kind);
        Blank.FillFields(monster);
        return pb;
    }

    /// <summary>The camp's plots as chapter_998 holds them: a Map_998_food group per food type (1 food, 2 water,
    /// 3 heal, 4 wood), each with one plot (camp_one_food).</summary>
    static Map_998_food[] CampPlots(string scene)
    {
        Map_998_food[] groups = new Map_998_food[4];
        for (int t = 1; t <= 4; t++)
        {
            GameObject plot = Make(scene, "camp_food_" + t, typeof(PolygonCollider2D), typeof(camp_one_food));
            plot.GetComponent<camp_one_food>().food_type = t;
            groups[t - 1] = Make(scene, "food_group_" + t, typeof(Map_998_food)).GetComponent<Map_998_food>();
            groups[t - 1].food_type = t;
            groups[t - 1].food_arr = new[] { plot };
            Open(plot);
            Open(groups[t - 1].gameObject);
        }
        return groups;
    }

    /// <summary>A chapter's map: its V_MapService_Main with one respawn area per area id the chapter has.</summary>
    static void BuildChapter(string scene)
    {
        int mapId = int.Parse(scene.Substring("chapter_".Length));
        GameObject map = Make(scene, scene, typeof(Timeline), typeof(V_MapService_Main));
        V_MapService_Main service = map.GetComponent<V_MapService_Main>();
        // the areas its data sets up (the deep hole draws its floor from areas 0-4, M_goto_map_point)
        int areas = mapId == 1000 ? 5 : 0;
        while (GDEDataManager.Get("hard1_map" + mapId + "_area" + areas + "_area_set", out _)) areas++;
        // the camp lists the pests its plots let out (camp_one_food's bug clearing), the shelter the raiders of
        // its wave (its area set's monsters)
        service.monsterPbArr = (mapId == 998 ? new[] { "mouse", "bug1", "bug2", "snake" } : mapId == 999 ? new[] { "normal", "worker" } : new string[0])
            .Select(MonsterPrefab).ToArray();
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
        // the shelter's monster wave, and the camp's plots and trip shop, as those scenes hold them
        if (mapId == 999) Open(Make(scene, "monster_wave", typeof(Map_999_monster_wave)));
        if (mapId == 998)
        {
            GameObject camp = Make(scene, "camp", typeof(Map_998_Load), typeof(Map_998_trip_shop));
            camp.GetComponent<Map_998_Load>().food_group_arr = CampPlots(scene);
            Open(camp);
        }
        if (mapId == 1 && MyGameGolbal.playerObj.getCurAreaId() == 0 && Object.FindObjectOfType<GuideFirst>() == null) TutorialEnd();
    }

    /// <summary>The opening tutorial (GuideFirst, its zombies and props) is chapter_1's scene content, not built here:
    /// the player (whom initEquip leaves unarmed in map 1 area 0) starts as its end leaves him, holding the knife he
    /// took up (the pickup V_Collect makes, equipped and saved), at 80% health, and the guide ended as moviePlayEnd
    /// ends it.</summary>
    static void TutorialEnd()
    {
        PlayerObj player = MyGameGolbal.playerObj;
        player.itemListObj.pickItem(new CollectObj("near1_1_1", 1), false, true);
        player.curHp = Mathf.CeilToInt(player.maxHp * 0.8f);
        player.changePower(-100);
        MyGameGolbal.vGameingUIRoot.updateBar(0, 0, false);
        MyGameGolbal.isGuide = -1;
        MyGameGolbal.vGameingUIRoot.checkGuideShowUI();
        MyGameGolbal.vGameingUIRoot.showWayArrow();
    }
}

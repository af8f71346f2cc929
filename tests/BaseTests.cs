// Issue 10 (first half): crafting, talents, science, the base city, quests, achievements, driven the
// way Unity would: the player's buttons, a talk point (M_Can_Talk) in the loaded map, time passing.
using System.Linq;
using UnityEngine;
using Xunit;

public class BaseTests : GameTest
{
    static V_Gameing_UI_Root Ui { get { return MyGameGolbal.vGameingUIRoot; } }
    static PlayerObj P { get { return MyGameGolbal.playerObj; } }

    /// <summary>The game started again where the save left the player: the shelter (999) or the camp (998).</summary>
    static void EnterShelter(int mapId = 999)
    {
        EnterGame();
        P.setCurMapId(mapId, true);
        Restart();
        EnterGame();
    }

    /// <summary>A talk point as the map holds it; the player walks in and presses the talk button.</summary>
    static void Talk(m_can_talk_type type, System_Name_All sys)
    {
        string map = GameHost.scenes.Keys.First(k => k.StartsWith("chapter_"));
        GameObject go = GameHost.Make(map, "talk_" + sys, typeof(CircleCollider2D), typeof(M_Can_Talk));
        M_Can_Talk talk = go.GetComponent<M_Can_Talk>();
        talk.talkType = type;
        talk.systemName = sys;
        GameHost.Open(go);
        GameHost.Wait(0.1f);
        GameObject box = MyGameGolbal.playerViewJs.box;
        go.SendMessage("OnTriggerEnter2D", box.GetComponent<Collider2D>());
        Click(Ui.btnTalk);
    }

    static void Click(GameObject go) { Assert.True(UIEventListener.Click(go)); GameHost.Wait(0.5f); }
    static void Give(string key, int count) { P.itemListObj.pickItem(new CollectObj(key, count)); }
    static int Count(string key) { CollectObj c = P.itemListObj.getItem(key); return c == null ? 0 : (int)c.count; }

    [Fact]
    public void Explore()
    {
        EnterShelter();
        System.Console.WriteLine("map " + P.getCurMapId() + " base " + (bool)P.isOpenBaseCity + " lv " + (int)MyGameGolbal.sysObj.curBaseCityLevel);
        foreach (var e in FrameLoop.errors) System.Console.WriteLine(e);
    }
}

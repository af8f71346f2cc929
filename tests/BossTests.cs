// The boss arena of a chapter, its fight and the chapter clear it saves.
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    [Fact]
    public void KillingTheChapterBossOpensAndSavesTheNextChapter()
    {
        EnterGame();
        Collider2D box = CombatTests.PlayerPart("box", "player_tag");
        MyGameGolbal.curVMapService_Main.reliveArea[3].SendMessage("OnTriggerEnter2D", box);
        Assert.NotNull(SaveUtil.loadLastChapterProgress());
        // the arena as chapter_1's scene holds it: one boss, no second start point, no train
        GameObject arena = GameHost.Make("chapter_1", "boss_area", typeof(PolygonCollider2D), typeof(Map_Area_Boss_Service));
        arena.transform.SetParent(MyGameGolbal.curVMapService_Main.transform);
        Map_Area_Boss_Service service = arena.GetComponent<Map_Area_Boss_Service>();
        service.bossId = 1;
        service.bossPb = GameHost.MonsterPrefab("boss1");
        service.boss_key = "boss_1";
        service.boss_exp = 500;
        GameHost.Open(arena);
        service.bossStartPoint_2 = service.bossPb_2 = service.boss_map_2_train_about = null;
        GameHost.Wait(GameHost.FrameTime);
        arena.SendMessage("OnTriggerEnter2D", box);
        V_Monster boss = Object.FindObjectsOfType<V_Monster>().Single(m => m.isBoss());
        Assert.False(arena.GetComponent<PolygonCollider2D>().enabled);
        GameHost.Wait(22f);                                           // the intro, until the AI wakes at 21.7 s
        boss.monsterObj.curHp = 1;
        Hit(boss.gameObject, () => boss.isDead); // a swing may miss
        GameHost.Wait(1f);
        Assert.Equal(2, P.getCurMapId());
        Assert.Equal(2, P.getChapterProcessId());
        Assert.Null(SaveUtil.loadLastChapterProgress());
        Restart();
        EnterGame();
        Assert.True(GameHost.scenes.ContainsKey("chapter_2"));
        Assert.Equal(2, P.getChapterProcessId());
        Assert.Null(SaveUtil.loadLastChapterProgress());
    }
}

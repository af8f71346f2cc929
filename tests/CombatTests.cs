// Combat: pick up a weapon, hit a monster to death for exp and drops, shoot and reload,
// hunger and thirst, the power bar.
using System.Linq;
using UltimatePooling;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
    /// <summary>A collider of the player's, named and tagged as the player's prefab has it.</summary>
    internal static Collider2D PlayerPart(string name, string tag)
    {
        GameObject go = MyGameGolbal.playerView.transform.Find(name).gameObject;
        go.tag = tag;
        return go.GetComponent<BoxCollider2D>();
    }

    /// <summary>A monster from the pool, as SpawnPoint.spawn makes one, come in sight of the player (mobile aims at it).</summary>
    internal static V_Monster Monster(string kind = "normal")
    {
        V_Monster m = UltimatePool.spawn(GameHost.MonsterPrefab(kind)).GetComponent<V_Monster>();
        m.setMonsterObj();
        GameHost.Wait(GameHost.FrameTime);
        m.gameObject.SendMessage("OnTriggerEnter2D", PlayerPart("@check_near_target", "Untagged"));
        return m;
    }

    /// <summary>An item dropped beside the player as Util.dropItem drops one, then walked over.</summary>
    internal static V_Collect PickUp(string key, int count = 1)
    {
        V_Collect item = Util.dropOneItem(MyGameGolbal.playerView, new CollectObj(key, count), 0).GetComponent<V_Collect>();
        GameHost.Wait(1.5f);
        item.gameObject.SendMessage("OnTriggerEnter2D", PlayerPart("box", "player_tag"));
        GameHost.Wait(1f);
        return item;
    }

    static UI_FIRE Fire { get { return MyGameGolbal.vGameingUIRoot.UI_FIRE.GetComponent<UI_FIRE>(); } }

    [Fact]
    public void PickedUpKnifeKillsAMonsterForExpAndDrops()
    {
        Random.InitState(3);
        EnterGame();
        PickUp("near1_1_1");
        Assert.Equal("near1_1_1", MyGameGolbal.playerObj.weaponListObj.curWeaponObj.itemObj.data_key);
        V_Monster m = Monster();
        int hp = m.monsterObj.curHp;
        for (int i = 0; i < 40 && !m.isDead; i++)
        {
            Fire.SendMessage("OnPress", true);
            MyGameGolbal.playerViewJs.EnableNearAttackBox();          // the swing clip's event
            Collider2D blade = Object.FindObjectsOfType<PolygonCollider2D>().First(c => c.enabled && c.transform.IsChildOf(MyGameGolbal.playerView.transform));
            blade.tag = "player_near_tag";
            m.gameObject.SendMessage("OnTriggerEnter2D", blade);
            Fire.SendMessage("OnPress", false);
            MyGameGolbal.playerViewJs.NearAttackEnd();                // the clip's end event
            GameHost.Wait(0.3f);
            if (i == 0) Assert.True(m.monsterObj.curHp < hp);
        }
        Assert.True(m.isDead);
        // a level-1 normal gives one level's span / kill_count, stored once
        GameDataEditor.GDEPlayerRootData lv = new GameDataEditor.GDEPlayerRootData("level1");
        Assert.Equal((MyGameGolbal.playerObj.nextLevelExp - MyGameGolbal.playerObj.curLevelExp) / lv.kill_count, (int)MyGameGolbal.playerObj.curExp);
        GameHost.Wait(2f);
        Assert.Equal(m.monsterObj.dropSerObj.dropList.Count, MyGameGolbal.dropItemInFloorArr.Count);
    }

    [Fact]
    public void PistolShootsHitsEmptiesTheMagazineAndReloads()
    {
        EnterGame();
        PickUp("near1_1_1");                                          // the knife the guide hands over first
        PickUp("usp1_1_1");
        PickUp("bullet1", 30);
        Assert.True(GameHost.Click("weapon_1_OBJ"));                 // quick key 2: the pistol
        WeaponObj gun = MyGameGolbal.playerObj.weaponListObj.curWeaponObj;
        Assert.Equal(1, (int)MyGameGolbal.playerObj.weaponListObj.curNum);
        V_Monster m = Monster();
        int loaded = gun.danJiaCount, hp = m.monsterObj.curHp;
        Fire.SendMessage("OnPress", true);
        MyGameGolbal.playerViewJs.ShootNow();                         // the shooting clip's event
        Fire.SendMessage("OnPress", false);
        Assert.Equal(loaded - 1, (int)gun.danJiaCount);              // one round a shot
        V_Bullet bullet = Object.FindObjectsOfType<V_Bullet>().First(b => !b.isHit);
        bullet.tag = "bullet_tag";
        m.gameObject.SendMessage("OnTriggerEnter2D", bullet.GetComponent<BoxCollider2D>());
        Assert.True(m.monsterObj.curHp < hp);
        Assert.True(GameHost.Click("btnReload"));
        GameHost.Wait(gun.baseData.reloadSpeed + 0.5f);
        Assert.Equal(gun.baseData.danjia, (int)gun.danJiaCount);
    }

    [Fact]
    public void FoodAndWaterFallWithTimeAndAreSaved()
    {
        EnterGame();
        int food = MyGameGolbal.playerObj.curFood, water = MyGameGolbal.playerObj.curWater;
        GameHost.Wait(41f);
        Assert.Equal(food - 4, (int)MyGameGolbal.playerObj.curFood);
        Assert.Equal(water - 5, (int)MyGameGolbal.playerObj.curWater);
        Restart();                                                    // (map 1 area 0 itself refills on entry)
        Assert.Equal(food - 4, SaveUtil.getPlayerFood());
        Assert.Equal(water - 5, SaveUtil.getPlayerWater());
    }

    [Fact]
    public void FullPowerBurstsAndItsTalentsHoldOnlyWhileItLasts()
    {
        EnterGame();
        PlayerObj p = MyGameGolbal.playerObj;
        p.talentListObj.powerUpAddMingZhong = 0.2f;
        p.updateAllCur();
        float hit = p.curMingzhongRate;                               // the rage-only bonus is off before the burst
        MyGameGolbal.playerViewJs.power_boom_effect.SetActive(false);   // the scene holds it hidden
        MyGameGolbal.playerViewJs.getPower(100f);
        Assert.True(p.isPowering);
        Assert.True(MyGameGolbal.playerViewJs.power_boom_effect.activeSelf); // the burst shows
        Assert.Equal(hit + 0.2f, (float)p.curMingzhongRate, 3);
        MyGameGolbal.playerViewJs.getPower(-100f);
        Assert.False(p.isPowering);
        Assert.Equal(hit, (float)p.curMingzhongRate, 3);
    }
}

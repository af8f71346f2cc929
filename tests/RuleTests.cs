// Game rules: DamageUtil's crit and defence rules, ClacUtil's time text.
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void MonsterDeCritCancelsThePlayersCrit()
    {
        EnterGame();
        CombatTests.PickUp("near1_1_1");
        V_Monster m = CombatTests.Monster();
        MyGameGolbal.playerObj.curCrticalRate = 1f;
        MyGameGolbal.playerObj.curMingzhongRate = 10f;
        m.monsterObj.curShanbi = 0f;
        m.monsterObj.curDeCrtical = 0f;
        Assert.Equal((int)DamageType.critical, (int)DamageUtil.clacPlayerAtkMonster(m).damageType);
        m.monsterObj.curDeCrtical = 1f;                               // the de-crit rate takes part in the roll
        for (int i = 0; i < 20; i++)
            Assert.NotEqual((int)DamageType.critical, (int)DamageUtil.clacPlayerAtkMonster(m).damageType);
    }

    [Fact]
    public void WeaponDropsStayUnderTheDifficultysLevelCap()
    {
        EnterGame();
        MyGameGolbal.playerObj.curLevel = 25;                         // difficulty 1 caps drops at level 8 (hard2's monsters)
        Random.InitState(3);
        for (int i = 0; i < 50; i++)
            Assert.DoesNotContain("_20_", DropUtil.dropOneWeapon(1)); // level 20 would pass twice the cap
    }

    [Fact]
    public void MonsterHitIsAttackLessDefence()
    {
        EnterGame();
        V_Monster m = CombatTests.Monster();
        m.shootPoint2 = null;                                         // a one-shot monster: its prefab has no second muzzle
        m.monsterObj.curAtk = 50;
        m.monsterObj.baseData.crticalRate = 0f;
        MyGameGolbal.playerObj.curDef = 20;
        MyGameGolbal.playerObj.curShanbiRate = 0f;
        DamageObj d = DamageUtil.clacMonsterAtkPlayer(m);
        Assert.Equal(30, (int)d.damage);
    }

    [Fact]
    public void TimeTextShowsDaysOnlyWhenThereAreAny()
    {
        Assert.Equal("1天 01:01:01", ClacUtil.getTimeStrBySecond(90061));
        Assert.Equal("00:00:59", ClacUtil.getTimeStrBySecond(59));
        Assert.Equal(3600, ClacUtil.twoTimeSkipSecond(new System.DateTime(2024, 1, 1, 1, 0, 0), new System.DateTime(2024, 1, 1)));
    }
}

// What one PlayerObj saves is what a new PlayerObj loads after a restart, one test per area.
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void PlayerValuesAndProgressComeBack()
    {
        EnterGame();
        P.setCurAreaId(Player_in_area_id.area2); // past the start area, whose entry refills hp
        // 150 exp is enough to reach level 2, which the restored values below expect.
        P.getExp(150);
        P.changeHp(-30);
        P.changeFood(-20);
        P.changeWater(-10);
        P.setCurAreaSavePointId(3);
        // hp and exp are read back after the level-up and the damage instead of being worked out,
        // so the check does not depend on how levelling changes them.
        int hp = P.curHp, exp = P.curExp;
        RestartAndEnter();
        // Food and water come back as 80 and 90, that is 100 less the 20 and 10 taken above, and
        // the save point comes back as the 3 set earlier.
        Assert.Equal(new[] { 2, hp, 80, 90, exp, 3 }, new[] { (int)P.curLevel, (int)P.curHp, (int)P.curFood, (int)P.curWater, (int)P.curExp, P.getCurAreaSavePointId() });
        Assert.Equal(Player_in_area_id.area2, P.getCurAreaId());
        Assert.Equal("2", Ui.lvlTxt.text);
    }

    [Fact]
    public void BagWithEquippedStoneAndLockedItemComesBack()
    {
        EnterGame();
        PlayerItemListObj bag = P.itemListObj;
        CollectObj clothes = new CollectObj("clothes_1_1", 1);
        CollectObj stone = new CollectObj("stone1_0_1", 1);
        bag.pickItem(clothes); // worn at once
        bag.pickItem(stone);
        bag.pickItem(new CollectObj("material1", 7));
        bag.pickItem(new CollectObj("clothes_11_4", 1)); // above the player's level: stays in the bag
        // The stone goes into the clothes once both are in the bag, and after the restart the
        // loaded clothes must point at the same stone object that the loaded bag lists.
        clothes.addStone(stone);
        Assert.True(GameHost.Click("UI_B"));
        // The bag row of the high-level clothes is found and tapped so that the lock button acts
        // on that item.
        UI_BagItem row = Object.FindObjectsOfType<UI_BagItem>().First(r => (string)r.collectObj.data_key == "clothes_11_4");
        UIEventListener.Click(row.gameObject);
        Assert.True(GameHost.Click("itemInfoLockBtn"));
        RestartAndEnter();
        CollectObj c = P.itemListObj.itemList.Single(i => (string)i.data_key == "clothes_1_1");
        CollectObj s = P.itemListObj.itemList.Single(i => (string)i.data_key == "stone1_0_1");
        CollectObj locked = P.itemListObj.itemList.Single(i => (string)i.data_key == "clothes_11_4");
        Assert.True(locked.isLock);
        // Besides its lock flag, the rolled epic1 value of the locked item must survive the save.
        Assert.Equal(row.collectObj.baseData.epic1, locked.baseData.epic1);
        Assert.False(c.isLock);
        // Equipment slot 1 holds the clothes that were worn on pick-up.
        Assert.Same(c, P.equipListObj.equipArr[1].itemObj);
        Assert.Same(s, c.hasStone);
        Assert.True((bool)s.myStoneHasByUse);
        Assert.Equal(stone.myStoneBase.Key, s.myStoneBase.Key);
        Assert.Equal(7, (int)P.itemListObj.itemList.Single(i => (string)i.data_key == "material1").count);
    }
}

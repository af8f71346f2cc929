// The bag and its items, from the bag button to equipping, stones and pets. Items come in
// the way a pickup brings them (PlayerItemListObj.pickItem); the bag's rows and the item panel's
// buttons are clicked as the player would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact enters the game itself, through EnterGame or EnterWithWeapons, and then works on the
/// player P and the UI root Ui, clicking buttons by name and waiting game time between steps.
/// </summary>
public class BagTests : GameTest
{
    /// <summary>
    /// This is the player's live item list, so reads made after a click see the state that click
    /// left.
    /// </summary>
    static List<CollectObj> Items { get { return P.itemListObj.itemList; } }
    /// <summary>
    /// The list is rebuilt on every read, so Stones.Single() and Stones[0] always reflect the
    /// current items.
    /// </summary>
    static List<CollectObj> Stones { get { return Items.Where(i => i.baseData.type == (int)BagItemType.STONE).ToList(); } }

    static List<UI_BagItem> Rows()
    {
        // The row list is read from a private field by reflection. It holds every row of the bag,
        // and a tab hides rows rather than removing them (the sort test still counts 3 rows with
        // one shown), so filters are checked through activeSelf.
        return (List<UI_BagItem>)typeof(V_Gameing_UI_Root).GetField("uiBagItemList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ui);
    }

    static CollectObj Pick(string key, int n = 1)
    {
        // The same object is returned as is handed to pickItem, so tests can compare it by
        // reference, as the equip test does with the worn gun.
        CollectObj c = new CollectObj(key, n);
        P.itemListObj.pickItem(c, false, true);
        return c;
    }

    /// <summary>Opens the bag and clicks the row of that item (the n-th of its key).</summary>
    static UI_BagItem Row(string key, int n = 0)
    {
        // The bag button is clicked only when the bag is closed, so Row can be called repeatedly
        // while the bag stays open.
        if (!Ui.uiBagObj.activeSelf) Assert.True(GameHost.Click("UI_B"));
        GameHost.Wait(0.3f);
        // Rows are matched by key only, so n picks among copies of the same item in list order;
        // ElementAt throws when there are fewer than n + 1 such rows.
        UI_BagItem row = Rows().Where(r => r.collectObj.data_key == key).ElementAt(n);
        Click(row.gameObject, 0.1f);
        return row;
    }

    /// <summary>One of the item panel's use buttons.</summary>
    static void Use(string btn = "itemInfoUseBtn")
    {
        // The test fails here when Click reports false for that button.
        Assert.True(GameHost.Click(btn));
        GameHost.Wait(3f);
    }

    static void EnterWithWeapons()
    {
        // The two picks give the player a near weapon and a usp1_1_1 gun. The later tests find
        // that gun worn: weaponArr[1] in the swap test, and the copy that stays in the dismantle
        // test.
        EnterGame();
        Pick("near1_1_1");
        Pick("usp1_1_1");
    }

    [Fact]
    public void BagOpensFiltersByTabAndSorts()
    {
        EnterGame();
        Pick("material1"); Pick("hp1", 2); Pick("food1");
        Assert.True(GameHost.Click("UI_B"));
        Assert.True(Ui.uiBagObj.activeSelf);
        // Keys are sorted before the comparison because the bag's own row order is not what is
        // checked here.
        Assert.Equal(new[] { "food1", "hp1", "material1" }, Rows().Select(r => (string)r.collectObj.data_key).OrderBy(k => k));
        // Tab indexes start at 0, so TAB_ARR_1 is the second tab.
        Assert.True(GameHost.Click("TAB_ARR_1"));   // tab 2: medicine only
        Assert.Equal(new[] { "hp1" }, Rows().Where(r => r.gameObject.activeSelf).Select(r => (string)r.collectObj.data_key));
        GameHost.Wait(0.5f);
        Assert.True(GameHost.Click("uiBagSortBtn"));
        // After sorting, all three rows still exist and the medicine filter still shows only hp1.
        Assert.Equal(3, Rows().Count);
        Assert.Equal(new[] { "hp1" }, Rows().Where(r => r.gameObject.activeSelf).Select(r => (string)r.collectObj.data_key));
        Assert.True(GameHost.Click("bag_close_btn"));
        Assert.False(Ui.uiBagObj.activeSelf);
    }

    [Fact]
    public void ItemDetailsShowNameCountAndEffect()
    {
        EnterGame();
        Pick("hp1", 3); Pick("hp_buff1");
        Row("hp1");
        Assert.True(Ui.itemInfoMain.activeSelf);
        Assert.Equal("绷带", Ui.itemNameLabel.text);
        Assert.Equal("x3", Ui.itemCountLabel.text);
        // The expected label text includes the colour markup around the effect.
        Assert.Equal("[5BC6FB]恢复20%生命值[-]", Ui.itemPropertyLabelArr[0].text);
        // A second row click updates the same open panel with the buff item's effect.
        Row("hp_buff1");
        Assert.Equal("[5BC6FB]力量药剂 +10.0% 持续60秒[-]", Ui.itemPropertyLabelArr[0].text);
        Assert.True(Ui.itemPropertyLabelArr[0].gameObject.activeSelf);
    }

    [Fact]
    public void UsingPotionFoodAndWaterConsumesThemAndIsSaved()
    {
        EnterGame();
        Pick("hp1", 2); Pick("food1"); Pick("water1");
        P.changeHp(-30); P.changeFood(-50); P.changeWater(-50); // hp from the 80 the tutorial leaves
        Row("hp1"); Use();
        // From the 80 hp that the tutorial leaves, 80 - 30 = 50; the potion brings this to 70, an
        // increase of 20, which matches the "20%" shown in the details test if max hp is 100.
        Assert.Equal(70, (int)P.curHp);
        Assert.Equal(1, (int)Items.First(i => i.data_key == "hp1").count);
        Row("food1"); Use();
        Row("water1"); Use();
        Assert.Equal(75, (int)P.curFood);
        Assert.Equal(75, (int)P.curWater);
        // Single items disappear from the list once used; they are not kept at a count of 0.
        Assert.DoesNotContain(Items, i => i.data_key == "food1" || i.data_key == "water1");
        RestartAndEnter();
        // Weapons are left out so that only the used consumables are compared after the restart.
        Assert.Equal(new[] { "hp1*1" }, Items.Where(i => i.baseData.type != (int)ItemType.WEAPON).Select(i => i.data_key + "*" + i.count));
    }

    [Fact]
    public void FullHealthRefusesThePotion()
    {
        EnterGame();
        Pick("hp1", 2);
        P.changeHp((int)P.maxHp);
        Row("hp1"); Use();
        Assert.Equal(2, (int)Items[0].count);
    }

    [Fact]
    public void GiftBoxOpensIntoAnItem()
    {
        EnterGame();
        // A fixed seed makes the box's roll, and so the item it yields, the same on every run.
        Random.InitState(3);
        Pick("box3");
        Row("box3"); Use();
        Assert.DoesNotContain(Items, i => i.data_key == "box3");
        Assert.Contains(Items, i => i.baseData.type == 12);
    }

    [Fact]
    public void QuickSlotIsSetSavedAndUsed()
    {
        EnterGame();
        Pick("hp1", 3);
        Row("hp1");
        Click(Ui.itemInfoSetQuickQBtn, 0.1f);
        // The quick slot holds the bag's own item object, not a copy.
        Assert.Same(Items[0], P.Q_item);
        RestartAndEnter();
        Assert.Equal("hp1", (string)P.Q_item.data_key);
        P.changeHp(-30);
        Assert.True(GameHost.Click("UI_Q"));
        // One press of UI_Q uses one potion: the count goes from 3 to 2 and hp goes from 50 to 70.
        Assert.Equal(2, (int)P.Q_item.count);
        Assert.Equal(70, (int)P.curHp);
    }

    [Fact]
    public void EquippingSwapsWeaponAndClothesWithTheBag()
    {
        EnterWithWeapons();
        // This first coat is picked before the tracked one; the test reads it as the coat already
        // worn (oldCoat).
        Pick("clothes_1_1");
        CollectObj gun = Pick("usp1_1_1"), coat = Pick("clothes_1_1"), high = Pick("usp1_10_1");
        // The worn gun and coat are recorded before swapping, so the test can check that both
        // return to the bag as rows.
        CollectObj oldGun = P.weaponListObj.weaponArr[1].itemObj, oldCoat = P.equipListObj.equipArr[1].itemObj;
        Row("usp1_1_1"); Use();
        Assert.Same(gun, P.weaponListObj.weaponArr[1].itemObj);
        Row("clothes_1_1"); Use();
        Assert.Same(coat, P.equipListObj.equipArr[1].itemObj);
        Assert.Contains(Rows(), r => r.collectObj == oldGun);
        Assert.Contains(Rows(), r => r.collectObj == oldCoat);
        Row("usp1_10_1");   // level 10 gun at level 1: no use button
        Assert.False(Ui.itemInfoUseBtn.activeSelf);
        Assert.Equal("玩家达到10级可使用", Ui.itemUseTipLabel.text);
    }

    [Fact]
    public void EquipmentSetSwitchNeedsLevel20AndKeepsEachSet()
    {
        EnterGame();
        Pick("clothes_1_1");
        Assert.True(GameHost.Click("UI_B"));
        // At level 1 the switch is refused and the player stays on group 1.
        Assert.True(GameHost.Click("uiBagEquipGroupBtn2"));
        Assert.Equal(1, (int)P.curUseEquipGroupIdx);
        while (P.curLevel < 20) P.getExp(1000000);
        Assert.True(GameHost.Click("uiBagEquipGroupBtn2"));
        Assert.Equal(2, (int)P.curUseEquipGroupIdx);
        // The second set starts empty, so slot 1 holds no clothes there.
        Assert.Null(P.equipListObj.equipArr[1]);
        RestartAndEnter();
        Assert.Equal(2, (int)P.curUseEquipGroupIdx);
        Assert.True(GameHost.Click("UI_B"));
        Assert.True(GameHost.Click("uiBagEquipGroupBtn1"));
        // Going back to group 1 after the restart shows that group's coat again, so each set is
        // saved separately.
        Assert.Equal("clothes_1_1", (string)P.equipListObj.equipArr[1].itemObj.data_key);
    }

    [Fact]
    public void LockedItemCannotBeDismantledUntilUnlocked()
    {
        EnterWithWeapons();
        CollectObj gun = Pick("usp1_1_4");
        Row("usp1_1_4");
        Assert.True(GameHost.Click("itemInfoLockBtn"));
        Assert.True(gun.isLock);
        UI_BagItem row = Row("usp1_1_4");
        // Dismantling a locked item is tried without any confirmation click, and the gun must stay
        // in the list.
        Click(Ui.itemInfoDelBtn, 0.1f);
        Assert.Contains(Items, i => i == gun);
        RestartAndEnter();
        Assert.True(Items.First(i => i.data_key == "usp1_1_4").isLock);
        Row("usp1_1_4");
        Assert.True(GameHost.Click("itemInfoUnLockBtn"));
        Assert.False(Items.First(i => i.data_key == "usp1_1_4").isLock);
    }

    [Fact]
    public void DismantleOneThenAllGivesMaterials()
    {
        EnterWithWeapons();
        // With the worn gun this makes four usp1_1_1 items: one worn and three in the bag.
        Pick("usp1_1_1"); Pick("usp1_1_1"); Pick("usp1_1_1");
        Row("usp1_1_1");
        Click(Ui.itemInfoDelBtn, 0.1f);
        Assert.True(GameHost.Click("twiceOkBtn"));
        // Dismantling one copy with confirmation takes the count from 4 to 3.
        Assert.Equal(3, Items.Count(i => i.data_key == "usp1_1_1"));
        Assert.Contains(Items, i => i.baseData.type == 5);
        Assert.True(GameHost.Click("uiBagDelAllBtn"));
        Assert.True(GameHost.Click("uiBagDelAllOkBtn"));
        // Dismantle-all removes the two copies left in the bag, and the worn copy remains.
        Assert.Equal(1, Items.Count(i => i.data_key == "usp1_1_1"));   // the worn one stays
        Assert.DoesNotContain(Rows(), r => r.collectObj.data_key == "usp1_1_1");
    }

    [Fact]
    public void StoneIsInlaidReplacedAndRemoved()
    {
        EnterWithWeapons();
        CollectObj gun = Pick("usp1_20_1"), s1 = Pick("stone1_0_1"), s2 = Pick("stone2_0_1");
        Row("usp1_20_1");
        // Clicking the current stone slot opens the stone choice for this gun.
        Click(Ui.curStoneRarity.gameObject, 0.1f);
        Click(Ui.stoneBtn, 0.1f);   // the first stone is chosen: install
        CollectObj first = gun.hasStone;
        Assert.NotNull(first);
        Assert.True(first.myStoneHasByUse);
        RestartAndEnter();
        // After a restart the item objects are rebuilt, so the gun is fetched again and its stone
        // is compared by local_key.
        gun = Items.First(i => i.data_key == "usp1_20_1");
        Assert.Equal((string)first.local_key, (string)gun.hasStone.local_key);
        Row("usp1_20_1");
        Click(Ui.curStoneRarity.gameObject, 0.1f);
        // Exactly one stone row must be showing; it is the stone switched to next.
        UI_StoneItem other = Object.FindObjectsOfType<UI_StoneItem>().Single(s => s.gameObject.activeInHierarchy);
        Click(other.gameObject, 0.1f);
        Click(Ui.stoneBtn, 0.1f);   // replace
        Assert.Same(other.collectObj, gun.hasStone);
        Click(Ui.curStoneRarity.gameObject, 0.1f);
        // With the chosen stone already inlaid, the same button now takes it out, and that stone
        // loses its in-use flag.
        Click(Ui.stoneBtn, 0.1f);   // remove
        Assert.Null(gun.hasStone);
        Assert.False(other.collectObj.myStoneHasByUse);
    }

    [Fact]
    public void FiveStonesMergeIntoOneOfTheNextRarity()
    {
        EnterGame();
        P.setCurMapId(999, true);   // the stone bench stands in the shelter
        RestartAndEnter();
        for (int i = 0; i < 4; i++) Pick("stone1_0_1");
        Talk(m_can_talk_type.system_use, System_Name_All.stone_level_up);
        Assert.True(Ui.stone_level_up_Main.activeSelf);
        Assert.True(GameHost.Click("stone_level_up_one_key_btn"));
        Assert.True(GameHost.Click("stone_level_up_btn"));   // four: refused
        // The refused merge leaves all four stones in place.
        Assert.Equal(4, Stones.Count);
        Pick("stone1_0_1");
        Assert.True(GameHost.Click("stone_level_up_one_key_btn"));
        Assert.True(GameHost.Click("stone_level_up_btn"));
        // Five rarity-1 stones become a single stone1_0_2 of rarity 2.
        Assert.Equal(new[] { "stone1_0_2" }, Stones.Select(i => (string)i.data_key));
        Assert.Equal(2, Stones[0].baseData.rarity);
    }

    [Fact]
    public void FiveMixedModsMergeIntoAStoneThatOutlivesARestart()
    {
        EnterGame();
        P.setCurMapId(999, true);
        RestartAndEnter();
        Talk(m_can_talk_type.system_use, System_Name_All.stone_level_up);
        Random.InitState(1); // the merge rolls one of its 16 kinds: here one beyond the first three
        foreach (string key in new[] { "stone1_0_1", "stone1_0_1", "stone2_0_1", "stone2_0_1", "stone3_0_1" }) Pick(key);
        Assert.True(GameHost.Click("stone_level_up_one_key_btn"));
        Assert.True(GameHost.Click("stone_level_up_btn")); // no kind three times
        Assert.Equal("stone8_0_2", Stones.Single().data_key);
        Assert.Equal(new[] { 2, 2 }, new[] { Stones[0].baseData.rarity, Stones[0].myStoneBase.level });
        // The key and stone data of each stone are captured as text, so the result can be compared
        // after the restart.
        string[] merged = Stones.Select(s => (string)s.data_key + "/" + s.myStoneBase.Key).ToArray();
        RestartAndEnter();
        Assert.Equal(merged, Stones.Select(s => (string)s.data_key + "/" + s.myStoneBase.Key));
    }

    [Fact]
    public void PetIsChosenAndSoldForSilver()
    {
        EnterGame();
        SaveUtil.SetOneSysIsOpen(System_Name_All.pet, 1); // the pets that story 2's dog opened
        RestartAndEnter();
        // The two dogs share a key, so the second one is found again by its local_key after the
        // restart.
        CollectObj dog = Pick("pet1_0_1"), dog2 = Pick("pet1_0_1");
        Assert.True(GameHost.Click("UI_PET_BTN"));
        UI_PetItem row = Object.FindObjectsOfType<UI_PetItem>().First(r => r.collectObj == dog);
        Click(row.gameObject, 0.1f);
        Use("itemInfoUsePet");
        Assert.Same(dog, P.curPet);
        RestartAndEnter();
        // After the restart the chosen pet is a rebuilt object, so it is matched by local_key
        // rather than by reference.
        Assert.Equal((string)dog.local_key, (string)P.curPet.local_key);
        Assert.True(GameHost.Click("UI_PET_BTN"));
        row = Object.FindObjectsOfType<UI_PetItem>().First(r => r.collectObj.local_key == dog2.local_key);
        Click(row.gameObject, 0.1f);
        Use("itemInfoSellPet");
        Assert.True(GameHost.Click("twiceOkBtn"));
        Assert.DoesNotContain(Items, i => i.local_key == dog2.local_key);
        // The sold dog is gone from the list, and the silver count stands at 100 afterwards.
        Assert.Equal(100, (int)P.itemListObj.silverCount);
    }
}

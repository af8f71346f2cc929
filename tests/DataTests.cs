// Issue 5: the game data, read through the game's own GDE classes, and the changes they keep.
using System.Linq;
using GameDataEditor;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void ShippedRecordIsReadAndAChangeOutlivesARestartUntilReset()
    {
        Assert.True(GDEDataManager.Init("gde_data"));
        GDEPlayerRootData lv = new GDEPlayerRootData("level1");
        Assert.Equal(new object[] { 1, 100, 0.05f, "material1|3" }, new object[] { lv.level, lv.next_exp, lv.crtical, lv.drop_for_big_boss_1 });
        lv.next_exp = 150;
        lv.drop_for_boss_1 = "other3|40";

        Restart();
        Assert.True(GDEDataManager.Init("gde_data"));
        lv = new GDEPlayerRootData("level1");
        Assert.Equal(150, lv.next_exp);
        Assert.Equal("other3|40", lv.drop_for_boss_1);
        lv.Reset_next_exp();
        Assert.Equal(100, lv.next_exp);

        Restart();
        Assert.True(GDEDataManager.Init("gde_data"));
        Assert.Equal(100, new GDEPlayerRootData("level1").next_exp);
        Assert.Equal("other3|40", new GDEPlayerRootData("level1").drop_for_boss_1);
    }

    [Fact]
    public void AllItemsComeInTheFilesOrder()
    {
        Assert.True(GDEDataManager.Init("gde_data"));
        int[] levels = GDEDataManager.GetAllItems<GDEPlayerRootData>().Select(r => r.level).ToArray();
        Assert.True(levels.Length > 10);
        Assert.Equal(Enumerable.Range(1, levels.Length), levels);
    }
}

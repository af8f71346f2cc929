using UnityEngine;
using Xunit;

public class HostTests : GameTest
{
    [Fact]
    public void TitleLogsInShowsEnterAndLoadsTheBaseArea()
    {
        StartTitle();
        Assert.Contains(GameHost.Buttons(), g => g.name == "enter_btn");
        Assert.True(GameHost.Click("enter_btn"));
        GameHost.Wait(1f);
        Assert.True(GameHost.scenes.ContainsKey("10_BaseArea"));
        Assert.NotNull(MyGameGolbal.vGameingUIRoot);
        Assert.Equal(1, (int)MyGameGolbal.playerObj.curLevel);
    }
}

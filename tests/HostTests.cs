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

        // a new player opens the bag and closes it, and turns the music off in the pause menu
        GameHost.Wait(3f);
        V_Gameing_UI_Root ui = MyGameGolbal.vGameingUIRoot;
        Assert.True(GameHost.Click("UI_B"));
        Assert.True(ui.uiBagObj.activeSelf);
        Assert.True(GameHost.Click("bag_close_btn"));
        Assert.False(ui.uiBagObj.activeSelf);
        Assert.True(GameHost.Click("UI_PAUSE"));
        Assert.True(GameHost.Click("uiPauseMusicCloseBtn"));
        Assert.True(GameHost.Click("uiPauseCloseBtn"));

        // the second run finds the setting the first one saved
        Restart();
        EnterGame();
        Assert.False(GameHost.Click("uiPauseMusicCloseBtn"));
        Assert.Contains(GameHost.Buttons(), g => g.name == "uiPauseMusicOpenBtn");
    }
}

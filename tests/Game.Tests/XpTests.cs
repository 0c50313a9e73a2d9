using UnityEngine.UI;

namespace Game.Tests;

public class XpTests : SceneTest
{
    XpManager Bar()
    {
        var bar = Add<XpManager>();
        bar.CurrentLevel = Add<Text>();
        bar.Xp = Add<Text>();
        bar.TargetXp = Add<Text>();
        bar.xp = Add<Slider>();
        return bar;
    }

    [Fact]
    public void FirstStartSavesTwentyXpAtLevelOneAndShowsTheBar()
    {
        var bar = Bar();
        Engine.Step();
        Assert.Equal("20", PlayerPrefs.GetString("totalXP"));
        Assert.Equal("1", PlayerPrefs.GetString("currentLevel"));
        Assert.Equal(150, XpManager.TargetXpforcurrentlevel);
        Assert.Equal(150, XpManager.Interval);
        Assert.Equal(("1", "20", "150"), (bar.CurrentLevel.text, bar.Xp.text, bar.TargetXp.text));
        Assert.Equal(1 - 130f / 150f, bar.xp.value, 3);
    }
}

/*
 * Exercises the title screen end to end: each test seeds save slots, drives the UI with scripted
 * clicks, typing and waits through Do, then reads panels by hierarchy path. Results are checked on
 * Engine's loaded scene, the live playgame instance and PlayerPrefs, so both the menu flow and the
 * values it hands the game are covered.
 */
using UnityEngine;
using Xunit;
using static Play;

public class TitleTests
{
    [Fact]
    public void SlotListShowsNamesEmptyPanelsAndTheDeadMark()
    {
        // Slot arguments run name, hp, hungry, water, money, as the continue test shows; the first
        // slot has zero hp, the second 80, and the third is not seeded.
        Start("Main", Slot("阿明", 0, 50, 50, 0), Slot("阿红", 80, 50, 50, 0));
        Do("click Canvas/main1/enter");
        Assert.Equal("阿明", Text("Canvas/main2/dataobj1/file/name"));
        Assert.True(Shown("Canvas/main2/dataobj1/file/dead"));
        Assert.False(Shown("Canvas/main2/dataobj1/empty"));
        Assert.False(Shown("Canvas/main2/dataobj2/file/dead"));
        Assert.True(Shown("Canvas/main2/dataobj3/empty"));
        Assert.False(Shown("Canvas/main2/dataobj3/file"));
    }

    [Fact]
    public void NewGameWithATypedNameStartsTheCityWithFreshValues()
    {
        NewGame("小明");
        Assert.Equal("game", Engine.scene);
        Assert.Equal("小明", Text("Canvas/name"));
        // The slot chosen for a new game is kept under the "data" key: 1 here, and 2 in the
        // default-name test.
        Assert.Equal(1, PlayerPrefs.GetInt("data"));
        Assert.Equal(100, playgame._instance.hp);
        Assert.Equal("0", PlayerPrefs.GetString("lajitong6"));
    }

    [Fact]
    public void NameRulesPromptBlockMaskAndLoadAfterFiveSeconds()
    {
        Start();
        Do("click Canvas/main1/enter", "click Canvas/main2/dataobj1/empty", "click Canvas/createfile/name", "click Canvas/createname/start");
        Assert.True(Shown("Canvas/createname/tishi"));
        // The warnings hide themselves after about one second, so a 1.1 second wait is enough to
        // see them gone.
        Do("wait 1.1");
        Assert.False(Shown("Canvas/createname/tishi"));

        // The value-changed event comes before the label shows the new text, so a banned word just
        // typed reaches the start button, which refuses it.
        Do("type Canvas/createname/playname 小明笨蛋", "click Canvas/createname/start");
        Assert.True(Shown("Canvas/createname/mingan"));
        Assert.False(Shown("Canvas/loading"));
        Do("wait 1.1");
        Assert.False(Shown("Canvas/createname/mingan"));

        Do("type Canvas/createname/playname 小明笨蛋呀");
        // The banned word is shown as asterisks, and the masked name is then accepted, loaded and
        // saved as the player name.
        Assert.Equal("小明**", Text("Canvas/createname/playname/nametext"));
        Do("click Canvas/createname/start");
        Assert.True(Shown("Canvas/loading"));
        // Loading takes about five seconds: the scene is still Main at 4.5 and is game by 5.2,
        // which is why other tests wait 5.2.
        Do("wait 4.5");
        Assert.Equal("Main", Engine.scene);
        Do("wait 0.7");
        Assert.Equal("game", Engine.scene);
        Assert.Equal("小明**", PlayerPrefs.GetString("playername"));
    }

    [Fact]
    public void DefaultNameFollowsTheSlot()
    {
        Start();
        Do("click Canvas/main1/enter", "click Canvas/main2/dataobj2/empty", "click Canvas/createfile/default", "wait 5.2");
        Assert.Equal("玩家2", Text("Canvas/name"));
        Assert.Equal(2, PlayerPrefs.GetInt("data"));
    }

    [Fact]
    public void ContinueStartsWithWhatTheSlotSaved()
    {
        Continue(Slot("阿明", 80, 70, 60, 123, "110:3"));
        Assert.Equal("game", Engine.scene);
        Assert.Equal(80, playgame._instance.hp);
        Assert.Equal(70, playgame._instance.hungry);
        Assert.Equal(60, playgame._instance.water);
        Assert.Equal("123", Text("Canvas/bag/money"));
        Assert.Equal("3", Text("Canvas/bag/weight"));
    }

    [Fact]
    public void ReviveOffersTheVideoAndStartsWithThirty()
    {
        Start("Main", Slot("阿明", 0, 5, 5, 40));
        Do("click Canvas/main1/enter", "click Canvas/main2/dataobj1/file");
        Assert.False(Shown("Canvas/continuefile/continue"));
        Assert.True(Shown("Canvas/continuefile/revive"));
        Do("click Canvas/continuefile/revive", "wait 5.2");
        Assert.Equal("game", Engine.scene);
        // Reviving a zero-hp slot sets hp, hungry and water to 30 each, while money keeps the
        // saved 40.
        Assert.Equal(30, playgame._instance.hp);
        Assert.Equal(30, playgame._instance.hungry);
        Assert.Equal(30, playgame._instance.water);
        Assert.Equal(40, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void DeleteReloadsWithTheSlotEmpty()
    {
        Start("Main", Slot("阿明", 80, 50, 50, 9));
        Do("click Canvas/main1/enter", "click Canvas/main2/dataobj1/file", "click Canvas/continuefile/delete", "click Canvas/main1/enter");
        Assert.True(Shown("Canvas/main2/dataobj1/empty"));
        Assert.False(Shown("Canvas/main2/dataobj1/file"));
        // Deleting resets the slot's stored string to Fresh, which the list draws as empty after
        // entering again.
        Assert.Equal(Fresh, PlayerPrefs.GetString("data1"));
    }
}

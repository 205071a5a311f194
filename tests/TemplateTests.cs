using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class TemplateTests
{
    static bool Open(int level) => At("Canvas/Levels/Level" + level).GetComponent<Button>().interactable;

    [Fact]
    public void MainMenuTogglesSoundOpensPagesPlaysAndQuits()
    {
        Start("MainMenu");
        Assert.True(At("BGSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("on", At("Canvas/Btn_Sound").GetComponent<Image>().sprite.name);
        Do("click Canvas/Btn_Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.False(At("BGSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("off", At("Canvas/Btn_Sound").GetComponent<Image>().sprite.name);
        Do("scene LevelSelection", "scene MainMenu");
        Assert.Equal("off", At("Canvas/Btn_Sound").GetComponent<Image>().sprite.name);
        Do("click Canvas/Btn_Sound");
        Assert.Equal(1, AudioListener.volume);

        Do("click Canvas/More", "click Canvas/RateUs", "click Canvas/CrossPromo");
        Assert.Equal(3, log.ToString().Split("OpenURL https://play.google.com/store/").Length - 1);
        Do("click Canvas/Play");
        Assert.True(Shown("Canvas/loading"));
        Do("wait 2.9");
        Assert.Equal("MainMenu", Engine.scene);
        Do("wait 0.2");
        Assert.Equal("ModeSelection", Engine.scene);

        Do("scene MainMenu", "click Canvas/Quit");
        Assert.True(Application.quitting);
        Application.quitting = false;
        Do("key escape");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void LevelsAfterTheFirstAreLockedUntilWon()
    {
        Start("LevelSelection");
        Do("wait 0.1");
        Assert.True(Open(1));
        for (int level = 2; level <= 10; level++) Assert.False(Open(level));
        Do("click Canvas/Levels/Level2");
        Assert.Contains("Level2 is not interactable", log.ToString());
        Do("click Canvas/Levels/Level1", "wait 3");
        Assert.Equal("Level1", Engine.scene);
        Assert.Equal(1, GameManager.Instance.selected_Level);

        PlayerPrefsXY.SetBool("level5", false);
        Do("scene LevelSelection", "wait 0.1");
        Assert.True(Open(5));
        Assert.False(Open(4));
        Do("click Canvas/Back", "wait 3");
        Assert.Equal("ModeSelection", Engine.scene);
    }

    [Fact]
    public void WinningALevelUnlocksTheNext()
    {
        Start("LevelSelection");
        Do("wait 0.1", "click Canvas/Levels/Level1", "wait 3");
        Assert.True(Shown("UI/ObjectivePanel"));
        Assert.Equal("你刚到这个城市，到你的邻居那里去收集有关这个地方的信息", Text("UI/ObjectivePanel/ObjectiveText"));
        Assert.True(Shown("UI/LevelInformation/Level1"));
        Assert.Equal(At("Level1(Clone)/PlayerPosition").transform.position, At("Player").transform.position);
        Do("click UI/ObjectivePanel/OK");
        Assert.True(Gameplay.timer);
        Do("destroy Level1(Clone)/Enemies/Enemy1", "destroy Level1(Clone)/Enemies/Enemy2", "destroy Level1(Clone)/Enemies/Enemy3", "wait 2");
        Assert.True(Shown("UI/LevelSucessPanel"));
        Assert.Equal(0, Time.timeScale);
        Do("click UI/LevelSucessPanel/LevelSelection", "wait 0.1");
        Assert.Equal("LevelSelection", Engine.scene);
        Assert.True(Open(2));
        Assert.False(Open(3));
    }

    [Fact]
    public void LevelFourIntroPausesThenTurnsOnItsEnemies()
    {
        Start("MainMenu");
        GameManager.Instance.selected_Level = 4;
        Do("scene Level1");
        Assert.False(Shown("UI/ObjectivePanel"));
        Assert.False(At("UI").GetComponent<Canvas>().enabled);
        Assert.False(Shown("Level4(Clone)/Enemies/Enemy1"));
        Do("wait 4.1");
        Assert.True(Shown("Information/Mission"));
        Assert.Null(At("Level4(Clone)/Public"));
        Assert.True(Shown("Level4(Clone)/Enemies/Enemy1"));
        Assert.Equal(0, Time.timeScale);
        Do("click Information/Mission/OK");
        Assert.Equal(1, Time.timeScale);
        Assert.True(At("UI").GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void PauseResumeLoseAndMenu()
    {
        Start("MainMenu");
        GameManager.Instance.selected_Level = 2;
        Do("scene Level1", "click UI/Pause");
        Assert.True(Shown("UI/PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Do("click UI/PausePanel/Resume");
        Assert.False(Shown("UI/PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Do("call UI Lose");
        Assert.True(Shown("UI/LevelFailedPanel"));
        Do("click UI/LevelFailedPanel/Menu");
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Equal(1, Time.timeScale);
    }
}

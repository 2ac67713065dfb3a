/*
 * Tests of the start menu: panel buttons toggle their clones under Canvas, loading Start zeroes
 * the progress keys, a bad wait is answered without stopping the game, and exitButton makes the
 * host quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartMenuTests
{
    [Fact]
    public void MenuButtonsOpenPanelsFlipFullScreenAndStartTheTutorial()
    {
        Play.Begin();
        Play.Do("creditsButton");
        Assert.Equal("Canvas", GameObject.Find("Credits(Clone)").transform.parent.name);
        Play.Do("creditsButton", "options");
        // A second creditsButton press closes the credits panel, and options opens its own panel.
        Assert.Null(GameObject.Find("Credits(Clone)"));
        Assert.NotNull(GameObject.Find("OptionsDropdowns(Clone)"));
        Play.Do("options", "fullscreen");
        Assert.Null(GameObject.Find("OptionsDropdowns(Clone)"));
        // The fullscreen button turns full screen off.
        Assert.False(Screen.fullScreen);
        Play.Do("startButton");
        Assert.Equal("Tutorial", Play.Scene);
    }

    [Fact]
    public void EnteringStartResetsTheProgress()
    {
        Play.Begin();
        foreach (string key in new[] { "HasMoved", "First", "Axe", "Perfect" }) PlayerPrefs.SetInt(key, 1);
        SceneManager.LoadScene("Start");
        Game.Run(0.25f);
        // Loading Start again sets each of the four progress keys back to 0.
        foreach (string key in new[] { "HasMoved", "First", "Axe", "Perfect" }) Assert.Equal(0, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void AWaitWithoutANumberIsAnsweredAndTheGameGoesOn()
    {
        Play.Begin();
        // The wait message is printed and the next input is still handled.
        Assert.Contains("wait takes a number of seconds, not x", Play.Printed("wait x", "startButton"));
        Assert.Equal("Tutorial", Play.Scene);
    }

    [Fact]
    public void ExitButtonEndsTheProgram()
    {
        Play.Begin();
        Play.Do("exitButton");
        Assert.True(Host.Quitting);
    }
}

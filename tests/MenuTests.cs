/*
 * Loads the menu scene through Game and checks its score line, its button layout, and how the
 * About, Play and Exit buttons exclude one another. Buttons are hit with Game.Tap, which turns an
 * object's world position into a screen tap.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuShowsSavedScoresOrZeroAndPlacesTheButtonsFromTheCanvas()
    {
        PlayerPrefs.SetInt("ScoreMax", 120);
        PlayerPrefs.SetInt("ScoreMin", -40);
        Game.Load("Interface");
        // The menu prints both scores within its first second, and zero saved values print as 0.
        Assert.Contains("Score_Max=120 Score_Min=-40", Game.Run("wait 1"));
        Assert.Equal(new Vector3(-300, -200, -26), Game.Find("Exit").transform.localPosition);
        Assert.Equal(new Vector3(-20, 125, -26), Game.Find("AboutUs").transform.localPosition);
        PlayerPrefs.SetInt("ScoreMax", 0);
        PlayerPrefs.SetInt("ScoreMin", 0);
        Game.Load("Interface");
        Assert.Contains("Score_Max=0 Score_Min=0", Game.Run("wait 1"));
    }

    [Fact]
    public void AboutShowsItsPanelClosesAndShowsAgainAfterPlay()
    {
        Game.Load("Interface");
        Game.Tap("AboutUs");
        Assert.NotNull(Game.Find("About"));
        Game.Run("press close", "wait 0.1");
        Assert.Null(Game.Find("About"));
        Game.Tap("Play");
        // About still opens after Play has been tapped.
        Game.Tap("AboutUs");
        Assert.NotNull(Game.Find("About"));
    }

    [Fact]
    public void ExitSlidesTheButtonAwayQuitsASecondLaterAndIgnoresPlay()
    {
        Game.Load("Interface");
        var exit = Game.Find("Exit");
        Game.Tap("Exit");
        Assert.True(exit.GetComponent<WidthMove>().enabled);
        Game.Tap("Play");
        // Once Exit is sliding away, Play no longer fires its bullet.
        Assert.Null(Game.Find("Play_bullet"));
        Assert.True(exit.transform.position.x < -30);
        Assert.DoesNotContain("quit", Game.Run("wait 0.9"));
        // The quit message comes about a second after the tap, not before 0.9 s.
        Assert.Contains("quit", Game.Run("wait 0.2"));
    }

    [Fact]
    public void PlayFliesTheBulletToAboutUsExitAndTheCameraThenLoadsTheGameAndIgnoresExit()
    {
        Game.Load("Interface");
        Game.Tap("Play");
        Assert.NotNull(Game.Find("Play_bullet"));
        Game.Tap("Exit");
        // Exit is ignored while the Play bullet flies.
        Assert.False(Game.Find("Exit").GetComponent<WidthMove>().enabled);
        Game.Run("wait 1.4");
        // By 1.4 s the bullet has grown to scale 10, and by 3.4 s the game scene is loaded.
        Assert.Equal(10, Game.Find("Play_bullet").transform.localScale.x);
        Game.Run("wait 2");
        Assert.Equal("Loading", Engine.scene);
        Assert.False(Engine.quit);
    }

    [Fact]
    public void PlayBulletTurnsToExitOnlyOnItsFirstAboutUsHit()
    {
        Game.Load("Interface");
        Game.Tap("Play");
        Game.Run("wait 0.05");
        var bullet = Game.Find("Play_bullet");
        foreach (var hit in new[] { "AboutUs", "Exit", "AboutUs" })
            Engine.Send(bullet, "OnCollisionEnter", new Collision { gameObject = Game.Find(hit) });
        Game.Run("wait 0.05");
        Assert.True(bullet.transform.forward.z < -0.9f);
    }
}

/*
 * Checks the shield, the assassins and the pause menu by running press, tap, wait and volume
 * commands through Game. RotBoss's static count is read and set through the shared Count field.
 * The last test clears Engine.quit because the engine's statics carry over to the next test.
 */
using UnityEngine;
using Xunit;

public class DefenceTests
{
    static readonly System.Reflection.FieldInfo Count = Game.Hidden<RotBoss>("count");

    [Fact]
    public void ShieldSpendsACountAndDropsAfterTenSecondsButNotWithoutCountShieldOrDefense()
    {
        Game.Start();
        var shield = Game.Find("Defense").transform.GetChild(0).gameObject;
        Count.SetValue(null, 1);
        Game.Run("press shield");
        // With count 1, the shield goes up and the Count text drops to 0.
        Assert.Equal((true, "0"), (shield.activeSelf, Game.Text("Count")));
        Count.SetValue(null, 2);
        // Pressing again while the shield is up spends nothing, so the count stays 2 and the
        // shield still stands 9.8 s later.
        Game.Run("press shield", "wait 9.8");
        Assert.Equal((true, 2), (shield.activeSelf, (int)Count.GetValue(null)));
        Game.Run("wait 0.3");
        // About ten seconds after it went up, the shield drops.
        Assert.False(shield.activeSelf);
        YieldEnemy.instance.pools["RotBoss"][0].GetComponent<RotBoss>().Defense();
        Assert.Equal(2, (int)Count.GetValue(null));
        Count.SetValue(null, 0);
        Game.Run("press shield");
        // With count 0, pressing does nothing.
        Assert.False(shield.activeSelf);
    }

    [Fact]
    public void AssassinsSlowTimeInBulletTimeDieWhereTappedAndCostAHundredAtTheCamera()
    {
        Game.Start();
        var slow = Game.Spawn("Assassin", 5.5f, 10, 18.5f);
        var other = Game.Spawn("Assassin", -10, 10, 5);
        Game.Run("wait 0.05");
        // The assassin at z 18.5 slows to 3, halves the time scale, turns fully opaque and plays
        // its sound.
        Assert.Equal((3f, 0.5f, 255, true), (slow.GetComponent<WidthMove>().speed, Time.timeScale,
            slow.GetComponent<Renderer>().material.color.a, slow.GetComponent<AudioSource>().isPlaying));
        Game.Run("tap 1 999");
        var there = other.transform.position;
        Game.Tap(other);
        // Tapping an assassin removes it, leaves an explosion within a unit of where it stood, and
        // restores speed 20 and time scale 1.
        Assert.Equal((false, 20f, 1f), (other.activeSelf, other.GetComponent<WidthMove>().speed, Time.timeScale));
        Assert.True((Game.Active("Boom")[0].transform.position - there).magnitude < 1);
        Time.timeScale = 0.5f;
        Game.Run("wait 7");
        Assert.Equal((20f, 1f), (slow.GetComponent<WidthMove>().speed, Time.timeScale));
        // Left alone, the slow assassin reaches the camera within 9 s, vibrates and costs 100
        // points.
        Assert.Contains("vibrate", Game.Run("wait 2"));
        Assert.Equal((false, -100), (slow.activeSelf, Life.instance.scoreValue));
    }

    [Fact]
    public void PauseStopsTimeOnceResumeSetsTheVolumeAndHomeOrExitSaveTheScores()
    {
        Game.Start();
        var offset = Game.Find("Background").GetComponent<Renderer>().material;
        // The background scrolls its texture by Time.time/25, so the offset tracks the clock.
        Assert.Equal(Time.time / 25, offset.GetTextureOffset("_MainTex").y, 4);
        Game.Run("press pause", "press pause", "wait 1", "volume 40");
        // The second press does not unpause, and with time stopped the offset still equals
        // Time.time/25.
        Assert.Equal((true, 0f, Time.time / 25), (Game.Find("Pause") != null, Time.timeScale, offset.GetTextureOffset("_MainTex").y));
        Game.Run("press resume");
        // A volume of 40 becomes a listener volume of 0.4 after resume.
        Assert.Equal((false, 1f, 0.4f), (Game.Find("Pause") != null, Time.timeScale, AudioListener.volume));
        foreach (var (button, score) in new[] { ("home", 77), ("exit", 88) })
        {
            Game.Start();
            PlayerPrefs.SetInt("ScoreMax", 0);
            Life.instance.scoreValue = score;
            Game.Run("press pause", "press " + button);
            // Both buttons save the score as the max. Home restores time and loads the menu, while
            // exit quits with time still stopped and the game scene unchanged.
            Assert.Equal((score, button == "home" ? 1f : 0f, button == "exit", button == "home" ? "Interface" : "Loading"),
                (PlayerPrefs.GetInt("ScoreMax"), Time.timeScale, Engine.quit, Engine.scene));
        }
        Engine.quit = false;
    }
}

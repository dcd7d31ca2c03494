/*
 * Exercises the boss spawner, the boss and spinning-boss enemies, and score saving by starting the
 * game through Game and reading hidden fields by reflection. Next and Due work as a pair on a
 * named Boss timer. Due sets the timer to now and runs one short frame so that it fires. Next then
 * reads how far ahead the timer was rescheduled. Each test begins with Game.Start, which resets
 * the scene, score and firing wait that the shared engine statics would otherwise carry over.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Gives the seconds until the timer fires, read from the static boss_This instance: a field
    /// value of 60.05 at time 10.05 gives 50.
    /// </summary>
    static float Next(string timer) => (float)Game.Hidden<Boss>(timer).GetValue(Boss.boss_This) - Time.time;

    static void Due(string timer)
    {
        Game.Hidden<Boss>(timer).SetValue(Boss.boss_This, Time.time);
        Game.Run("wait 0.02");
    }

    static void Hit(GameObject enemy, int times)
    {
        // Each pass is one collision whose other object is the Ejector's Recruit, so hits are
        // counted exactly without waiting for bullets.
        for (int i = 0; i < times; i++) Engine.Send(enemy, "OnCollisionEnter", new Collision { gameObject = Game.Get<Ejector>().Recruit });
    }

    [Fact]
    public void BossesComeAfter50ThenFiveSecondsLessDownTo5ThenAtRandomWithTheirEffectAndAssassinWaves()
    {
        Game.Start(typeof(Boss));
        // Game.Start has already run a 0.05 s frame, so the first boss lies between 49 and 50 s
        // ahead.
        Assert.InRange(Next("time"), 49, 50);
        foreach (var interval in new[] { 45, 40 })
        {
            Due("time");
            Assert.Equal(interval, Next("time"), 0.1);
            Game.Near(Game.Active("ZBoss_Appear").Last().transform.position, Game.Active("Boss").Last().transform.position);
        }
        // Speed holds the current interval and reads 50 after a fresh load. Setting it to 5 moves
        // to the stage where the next boss comes between about 1 and 14 s later.
        Boss.boss_This.speed = 5;
        Due("time");
        Assert.InRange(Next("time"), 0.9f, 14.1f);
        Due("Assassin_Time");
        // An assassin wave brings zero to three assassins, and the next wave is 5 to 29 s away.
        Assert.InRange(Game.Active("Assassin").Length, 0, 3);
        Assert.InRange(Next("Assassin_Time"), 4.9f, 29);
    }

    [Fact]
    public void BulletsKnockABossBackItsSixtyFirstHitDestroysItAndPushedOutItScores()
    {
        Game.Start(typeof(Ejector));
        var boss = Game.Spawn("Boss", 5.5f, 8, 10);
        Game.Run("wait 1.5");
        Assert.True(boss.GetComponent<Rigidbody>().velocity.z < 0);
        // The number field falls as bullets land, and after 1.5 s of fire it sits between 50 and
        // 58.
        Assert.InRange(boss.GetComponent<Boss_move>().number, 50, 58);
        boss.GetComponent<Boss_move>().number = 0;
        Game.Run("wait 1");
        // With number at 0, the next hit deactivates the boss, leaves one Boom and restores number
        // to 60.
        Assert.Equal((false, 60), (boss.activeSelf, boss.GetComponent<Boss_move>().number));
        Assert.Single(Game.Active("Boom"));
        Game.Start();
        boss = Game.Spawn("Boss", 5.5f, 8, 0);
        boss.GetComponent<Boss_move>().number = 30;
        // A boss driven back at 50 units/s with no turret firing scores 25, lowers the firing wait
        // from 0.2 to 0.17 and also has number reset to 60.
        boss.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -50);
        Game.Run("wait 0.5");
        Assert.Equal((25, 0.17f, 60), (Life.instance.scoreValue, Ejector.ejector.speed, boss.GetComponent<Boss_move>().number));
        // The explosion appears 10 units above the boss.
        Assert.Equal(boss.transform.position.y + 10, Game.Active("Boom")[0].transform.position.y, 3);
    }

    [Fact]
    public void ScoresAreSavedAsAHigherMaxAndALowerMinWithZeroAsNoneByBossDelAndRoll()
    {
        Game.Start(typeof(Boss));
        Action[] savers =
        {
            () => Due("time"),
            () => Engine.Send(Game.Find("Del"), "OnTriggerEnter", YieldEnemy.instance.pools["Boss"][0].GetComponent<Collider>()),
            Game.Get<Roll>().Score,
        };
        // Rows are max, min, score, expected max and expected min. A score of 5 inside 10 and -10
        // changes nothing, 20 raises the max, and -20 lowers the min. A stored 0 counts as no
        // score, so 5 becomes both max and min. Every row runs through all three savers: the boss
        // timer, a boss entering Del, and Roll.Score.
        foreach (var save in savers)
            foreach (var (max, min, score, savedMax, savedMin) in new[] { (10, -10, 5, 10, -10), (10, -10, 20, 20, -10), (10, -10, -20, 10, -20), (0, 0, 5, 5, 5) })
            {
                PlayerPrefs.SetInt("ScoreMax", max);
                PlayerPrefs.SetInt("ScoreMin", min);
                Life.instance.scoreValue = score;
                save();
                Assert.Equal((savedMax, savedMin), (PlayerPrefs.GetInt("ScoreMax"), PlayerPrefs.GetInt("ScoreMin")));
            }
    }

    [Fact]
    public void ABossAtDelEndsTheGameFor250FramesOrUntilATapThenTheMenuShowsTheScores()
    {
        foreach (var tap in new[] { false, true })
        {
            Game.Start();
            Life.instance.scoreValue = 4321;
            Game.Spawn("Boss", 5.5f, 8, 33);
            // Spawning a boss at z 33 ends the game at once: the Over panel appears and the time
            // scale is 0.
            Assert.Equal((true, 0f), (Game.Find("Over") != null, Time.timeScale));
            Game.Run(tap ? "tap 1 1" : "wait 4");
            // A tap returns to the menu straight away, while without one the game scene is still
            // loaded after 4 s.
            Assert.Equal(tap ? "Interface" : "Loading", Engine.scene);
            Game.Run("wait 0.3");
            // Another 0.3 s lets the 250 frames run out. The menu then shows the saved max, and
            // the time scale and boss interval are back to 1 and 50.
            Assert.Equal(("Interface", 1f, 50f, "4321"), (Engine.scene, Time.timeScale, Boss.boss_This.speed, Game.Text("Score_Max")));
        }
    }

    [Fact]
    public void SpinningBossesSpinDieOnTheSeventeenthHitAddingACountAndGoBackWithLife15()
    {
        Game.Start();
        var spinner = Game.Spawn("RotBoss", 5.5f, 8, 0);
        var turn = spinner.transform.rotation;
        Game.Run("wait 0.02");
        Assert.NotEqual(turn, spinner.transform.rotation);
        // count is a static field shared by every RotBoss, so its value is read before the kill.
        var count = (int)Game.Hidden<RotBoss>("count").GetValue(null);
        Hit(spinner, 16);
        Assert.True(spinner.activeSelf);
        Hit(spinner, 1);
        // The seventeenth hit deactivates the spinner, resets its life to 15 and shows the count
        // raised by one.
        Assert.Equal((false, 15, count + 1 + ""), (spinner.activeSelf, spinner.GetComponent<RotBoss>().life, Game.Text("Count")));
        Game.Near(spinner.transform.position, Game.Active("RotBoss_Boom")[0].transform.position);
        spinner = Game.Spawn("RotBoss", 5.5f, 8, 0);
        spinner.GetComponent<RotBoss>().life = 3;
        spinner.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -50);
        // A spinner driven back at 50 units/s also returns to the pool with life 15.
        Game.Run("wait 0.5");
        Assert.Equal((false, 15), (spinner.activeSelf, spinner.GetComponent<RotBoss>().life));
        // One spawned at z 33 is returned at once, also with life 15.
        spinner = Game.Spawn("RotBoss", 5.5f, 8, 33);
        Assert.Equal((false, 15), (spinner.activeSelf, spinner.GetComponent<RotBoss>().life));
    }
}

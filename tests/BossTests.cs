using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BossTests
{
    static FieldInfo Field(string name) => typeof(Boss).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
    static Vector3[] Active(string pool) => YieldEnemy.instance.pools[pool].Where(o => o.activeSelf).Select(o => o.transform.position).ToArray();

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.001f);

    static GameObject Spawn(string pool, float z)
    {
        var enemy = YieldEnemy.instance.Getobj(pool);
        enemy.transform.position = new Vector3(5.5f, 8, z);
        enemy.SetActive(true);
        Game.Run("wait 0.02");
        return enemy;
    }

    static void Hit(GameObject enemy, int times)
    {
        for (int i = 0; i < times; i++) Engine.Send(enemy, "OnCollisionEnter", new Collision { gameObject = Game.Get<Ejector>().Recruit });
    }

    [Fact]
    public void BossesComeEveryFiveSecondsLessUntilFiveThenAtRandomWithTheirEffectAndAssassinWaves()
    {
        Game.Load("Loading");
        var boss = Game.Get<Boss>();
        Game.Quiet(Game.Get<Manufacture>(), Game.Get<Ejector>());
        Assert.InRange((float)Field("time").GetValue(boss) - Time.time, 49, 50);
        foreach (var interval in new[] { 45, 40, 35 })
        {
            Field("time").SetValue(boss, Time.time);
            Game.Run("wait 0.02");
            Assert.Equal(interval, (float)Field("time").GetValue(boss) - Time.time, 0.1);
            Near(Active("ZBoss_Appear").Last(), Active("Boss").Last());
        }
        boss.speed = 5;
        Field("time").SetValue(boss, Time.time);
        Game.Run("wait 0.02");
        Assert.InRange((float)Field("time").GetValue(boss) - Time.time, 0.9f, 14.1f);
        Field("Assassin_Time").SetValue(boss, Time.time);
        Game.Run("wait 0.02");
        Assert.InRange(YieldEnemy.instance.pools["Assassin"].Count(a => a.activeSelf), 0, 3);
        Assert.InRange((float)Field("Assassin_Time").GetValue(boss) - Time.time, 4.9f, 29);
    }

    [Fact]
    public void BulletsKnockABossBackItsSixtyFirstHitDestroysItAndPushedOutItScores()
    {
        Game.Load("Loading");
        Game.Quiet(Game.Get<Boss>(), Game.Get<Manufacture>());
        var boss = Spawn("Boss", 10);
        Game.Run("wait 1.5");
        Assert.True(boss.GetComponent<Rigidbody>().velocity.z < 0);
        Assert.InRange(boss.GetComponent<Boss_move>().number, 50, 58);
        boss.GetComponent<Boss_move>().number = 0;
        Game.Run("wait 1");
        Assert.False(boss.activeSelf);
        Assert.Equal(60, boss.GetComponent<Boss_move>().number);
        Assert.Contains(YieldEnemy.instance.pools["Boom"], b => b.activeSelf);
        Game.Get<Ejector>().enabled = false;
        Game.Run("wait 2.1");
        Game.Quiet();
        boss = Spawn("Boss", 0);
        boss.GetComponent<Boss_move>().number = 30;
        boss.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -50);
        Game.Run("wait 0.5");
        Assert.Equal((25, 0.17f, 60), (Life.instance.scoreValue, Ejector.ejector.speed, boss.GetComponent<Boss_move>().number));
        Assert.Equal(boss.transform.position.y + 10, Active("Boom")[0].y, 3);
    }

    [Fact]
    public void ScoresAreSavedAsAHigherMaxAndALowerMinWithZeroAsNoneByBossDelAndRoll()
    {
        Game.Load("Loading");
        var boss = Game.Get<Boss>();
        Game.Quiet(boss, Game.Get<Manufacture>(), Game.Get<Ejector>());
        boss.enabled = true;
        Action[] savers =
        {
            () => { Field("time").SetValue(boss, Time.time); Game.Run("wait 0.02"); },
            () => Engine.Send(Game.Find("Del"), "OnTriggerEnter", YieldEnemy.instance.pools["Boss"][0].GetComponent<Collider>()),
            Game.Get<Roll>().Score,
        };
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
            Game.Load("Loading");
            Game.Quiet(Game.Get<Manufacture>(), Game.Get<Ejector>());
            Life.instance.scoreValue = 4321;
            Spawn("Boss", 33);
            Assert.True(Game.Find("Over").activeSelf);
            Assert.Equal(0, Time.timeScale);
            Game.Run(tap ? "tap 1 1" : "wait 4");
            Assert.Equal(tap ? "Interface" : "Loading", Engine.scene);
            Game.Run("wait 0.3");
            Assert.Equal("Interface", Engine.scene);
            Assert.Equal((1, 50), (Time.timeScale, Boss.boss_This.speed));
            Assert.Equal("4321", Game.Find("Score_Max").GetComponent<UnityEngine.UI.Text>().text);
        }
    }

    [Fact]
    public void SpinningBossesSpinDieOnTheSeventeenthHitAddingACountAndGoBackWithLife15()
    {
        Game.Load("Loading");
        Game.Quiet(Game.Get<Boss>(), Game.Get<Manufacture>(), Game.Get<Ejector>());
        var spinner = Spawn("RotBoss", 0);
        var turn = spinner.transform.rotation;
        Game.Run("wait 0.02");
        Assert.NotEqual(turn, spinner.transform.rotation);
        int count = int.Parse(Game.Find("Count").GetComponent<UnityEngine.UI.Text>().text);
        Hit(spinner, 16);
        Assert.True(spinner.activeSelf);
        Hit(spinner, 1);
        Assert.Equal((false, 15), (spinner.activeSelf, spinner.GetComponent<RotBoss>().life));
        Near(spinner.transform.position, Active("RotBoss_Boom")[0]);
        Assert.Equal(count + 1 + "", Game.Find("Count").GetComponent<UnityEngine.UI.Text>().text);
        spinner = Spawn("RotBoss", 0);
        spinner.GetComponent<RotBoss>().life = 3;
        spinner.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -50);
        Game.Run("wait 0.5");
        Assert.Equal((false, 15), (spinner.activeSelf, spinner.GetComponent<RotBoss>().life));
        spinner = Spawn("RotBoss", 33);
        Assert.Equal((false, 15), (spinner.activeSelf, spinner.GetComponent<RotBoss>().life));
    }
}

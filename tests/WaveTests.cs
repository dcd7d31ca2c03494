using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WaveTests
{
    static GameObject[] Groups() => YieldEnemy.instance.pools["Cube"].Where(g => g.activeSelf).ToArray();

    [Fact]
    public void CubeGroupsComeEveryTwoSecondsInFormationInOneColourAndGoBackToThePool()
    {
        Game.Load("Loading");
        Game.Quiet(Game.Get<Boss>(), Game.Get<Ejector>());
        Game.Run("wait 2.1");
        var first = Assert.Single(Groups());
        var slots = Game.Find("Spawn").transform.Cast<Transform>().Select(s => s.localPosition);
        Assert.Equal(slots, first.transform.Cast<Transform>().Select(c => c.localPosition));
        Assert.Single(first.transform.Cast<Transform>().Select(c => c.GetComponent<Renderer>().material.color).Distinct());
        Game.Run("wait 2");
        Assert.Equal(2, Groups().Length);
        var second = Groups().Single(g => g != first);
        Assert.NotEqual(first.transform.GetChild(0).GetComponent<Renderer>().material.color, second.transform.GetChild(0).GetComponent<Renderer>().material.color);
        Assert.Equal(6, first.transform.position.z - second.transform.position.z, 0);
        foreach (Transform cube in first.transform) cube.gameObject.SetActive(false);
        Game.Run("wait 0.05");
        Assert.False(first.activeSelf);
        Assert.Same(first, YieldEnemy.instance.Getobj("Cube"));
    }

    [Fact]
    public void KnockedOutCubesScoreAndQuickenFiringWhileEscapedOnesCostAndSlowIt()
    {
        Game.Load("Loading");
        Game.Quiet(Game.Get<Boss>(), Game.Get<Ejector>());
        Game.Run("wait 2");
        Game.Get<Manufacture>().enabled = false;
        var cubes = Groups()[0].transform.Cast<Transform>().ToArray();
        void KnockOut(int i) { cubes[i].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -40); Game.Run("wait 0.3"); }
        KnockOut(5);
        Assert.Equal((2, 0.1985f), (Life.instance.scoreValue, Ejector.ejector.speed));
        typeof(Life).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Life.instance, Time.time - 100);
        KnockOut(6);
        Assert.Equal(5, Life.instance.scoreValue);
        Ejector.ejector.speed = 0.08f;
        KnockOut(7);
        Assert.Equal((8, 0.08f), (Life.instance.scoreValue, Ejector.ejector.speed));
        Assert.False(cubes[7].gameObject.activeSelf);
        cubes[0].position = Game.Find("Del").transform.position;
        Game.Run("wait 0.05");
        Assert.Equal(3, Life.instance.scoreValue);
        Assert.Equal(0.08f + Time.time / 15000, Ejector.ejector.speed, 0.0001f);
        Ejector.ejector.speed = 0.3f;
        cubes[1].position = Game.Find("Del").transform.position;
        Game.Run("wait 0.05");
        Assert.Equal((-2, 0.3f), (Life.instance.scoreValue, Ejector.ejector.speed));
    }

    [Fact]
    public void PoolsHandOutFreeObjectsAndGrowUnlessLocked()
    {
        Game.Load("Loading");
        Game.Quiet(Game.Get<Boss>(), Game.Get<Ejector>(), Game.Get<Manufacture>());
        var enemies = YieldEnemy.instance;
        Assert.Null(enemies.Getobj("Dragon"));
        for (int i = 0; i < 3; i++) enemies.Getobj("Boss").SetActive(true);
        Assert.Equal(3, enemies.pools["Boss"].Count);
        enemies.design.Single(d => d.name == "Boss").lock_ = true;
        Assert.Null(enemies.Getobj("Boss"));
        var bullets = YieldButtle.instance;
        Assert.NotSame(bullets.GetPooledObject(), bullets.GetPooledObject());
        bullets.lockPoolSize = true;
        int handed = 0;
        for (GameObject b; (b = bullets.GetPooledObject()) != null; handed++) b.SetActive(true);
        Assert.InRange(handed, 1, 5);
        bullets.lockPoolSize = false;
        Assert.NotNull(bullets.GetPooledObject());
    }
}

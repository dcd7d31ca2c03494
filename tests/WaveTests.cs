/*
 * Checks the cube waves, moving groups, scoring from cubes and the object pools, using Game to
 * start scenes and YieldEnemy.instance to reach the pools. Colour reads a group's colour from its
 * first cube. It relies on every cube in a group sharing one colour, which the first test asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
    static Color32 Colour(GameObject group) => group.transform.GetChild(0).GetComponent<Renderer>().material.color;

    [Fact]
    public void CubeGroupsComeEveryTwoSecondsInFormationInOneColourAndGoBackToThePool()
    {
        Game.Start(typeof(Manufacture));
        Game.Run("wait 2.1");
        var first = Assert.Single(Game.Active("Cube"));
        var cubes = first.transform.Cast<Transform>();
        // Each cube takes the local position of the matching child of Spawn, in the same order.
        Assert.Equal(Game.Find("Spawn").transform.Cast<Transform>().Select(s => s.localPosition), cubes.Select(c => c.localPosition));
        Assert.Single(cubes.Select(c => c.GetComponent<Renderer>().material.color).Distinct());
        Game.Run("wait 2");
        var second = Game.Active("Cube").Single(g => g != first);
        Assert.NotEqual(Colour(first), Colour(second));
        // Groups spawned two seconds apart are 6 units apart along z, rounded to whole units.
        Assert.Equal(6, first.transform.position.z - second.transform.position.z, 0);
        foreach (var cube in cubes) cube.gameObject.SetActive(false);
        Game.Run("wait 0.05");
        // The group hides itself once none of its cubes is active, and it is then the next one the
        // pool hands out.
        Assert.False(first.activeSelf);
        Assert.Same(first, YieldEnemy.instance.Getobj("Cube"));
    }

    [Fact]
    public void ATiltedGroupMovesAlongItsFacingAndHidesOnceItsOnlyCubeIsGone()
    {
        Game.Start();
        var group = new GameObject("Group");
        var move = group.AddComponent<WidthMove>();
        (move.trans, move.speed) = ("Move", 3);
        group.AddComponent<Return>();
        var cube = new GameObject("cube");
        cube.transform.SetParent(group.transform, false);
        Game.Run("wait 0.05");
        var from = group.transform.position;
        Game.Run("wait 1");
        // Over one second, the group moves along its own forward direction.
        Game.Near(group.transform.forward, (group.transform.position - from).normalized);
        cube.SetActive(false);
        Game.Run("wait 0.05");
        Assert.False(group.activeSelf);
    }

    [Fact]
    public void KnockedOutCubesScoreAndQuickenFiringWhileEscapedOnesCostAndSlowIt()
    {
        Game.Start(typeof(Manufacture));
        Game.Run("wait 2");
        Game.Get<Manufacture>().enabled = false;
        var cubes = Game.Active("Cube")[0].transform.Cast<Transform>().ToArray();
        // KnockOut drives a cube back at 40 units/s. Escape puts a cube on the Del object so that
        // it counts as getting through.
        void KnockOut(int i) { cubes[i].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -40); Game.Run("wait 0.3"); }
        void Escape(int i) { cubes[i].position = Game.Find("Del").transform.position; Game.Run("wait 0.05"); }
        KnockOut(5);
        // A knocked-out cube scores 2 at the start and trims the firing wait by 0.0015, from 0.2
        // to 0.1985.
        Assert.Equal((2, 0.1985f), (Life.instance.scoreValue, Ejector.ejector.speed));
        Game.Hidden<Life>("startTime").SetValue(Life.instance, Time.time - 100);
        Ejector.ejector.speed = 0.08f;
        KnockOut(6);
        // With startTime set 100 s back, a knockout scores 3, and a wait of 0.08 goes no lower.
        // The cube is deactivated.
        Assert.Equal((5, 0.08f, false), (Life.instance.scoreValue, Ejector.ejector.speed, cubes[6].gameObject.activeSelf));
        Escape(0);
        // An escape costs 5 points and adds Time.time/15000 to the wait.
        Assert.Equal(0, Life.instance.scoreValue);
        Assert.Equal(0.08f + Time.time / 15000, Ejector.ejector.speed, 0.0001f);
        Ejector.ejector.speed = 0.3f;
        Escape(1);
        // At 0.3, the wait does not rise any further.
        Assert.Equal((-5, 0.3f), (Life.instance.scoreValue, Ejector.ejector.speed));
    }

    [Fact]
    public void PoolsHandOutFreeObjectsAndGrowUnlessLocked()
    {
        Game.Start();
        var enemies = YieldEnemy.instance;
        // An unknown pool name gives null.
        Assert.Null(enemies.Getobj("Dragon"));
        for (int i = 0; i < 3; i++) enemies.Getobj("Boss").SetActive(true);
        // After three objects are taken and activated, the Boss pool holds exactly three.
        Assert.Equal(3, enemies.pools["Boss"].Count);
        enemies.design.Single(d => d.name == "Boss").lock_ = true;
        Assert.Null(enemies.Getobj("Boss"));
        var bullets = YieldButtle.instance;
        Assert.NotSame(bullets.GetPooledObject(), bullets.GetPooledObject());
        bullets.lockPoolSize = true;
        int handed = 0;
        for (GameObject b; (b = bullets.GetPooledObject()) != null; handed++) b.SetActive(true);
        // A locked bullet pool hands out between one and five objects, then null.
        Assert.InRange(handed, 1, 5);
        bullets.lockPoolSize = false;
        Assert.NotNull(bullets.GetPooledObject());
        var empty = new GameObject("Pools").AddComponent<YieldEnemy>();
        empty.design.Add(new YieldEnemy.Son { name = "Spark", precast = new GameObject("Spark"), size = 0 });
        Game.Run("wait 0.02");
        var spark = empty.Getobj("Spark");
        // A pool of size 0 still creates an object on demand, under a holder named after the pool
        // inside the YieldEnemy's own object.
        Assert.Equal(("Spark", "Pools"), (spark.transform.parent.gameObject.name, spark.transform.parent.parent.gameObject.name));
        Assert.Same(spark, empty.pools["Spark"].Single());
    }
}

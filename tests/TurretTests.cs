/*
 * Runs the game with only the turret enabled and checks its firing rate, score cost, joystick
 * aiming and special attack. Flying lists the velocities of bullet clones still active in the
 * scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TurretTests
{
    static Vector3[] Flying() => Engine.objects.Where(o => o.name == "Bullet(Clone)" && o.activeInHierarchy)
        .Select(o => o.GetComponent<Rigidbody>().velocity).ToArray();

    [Fact]
    public void TurretFiresEverySpeedSecondsAtAPointAShotAndTurnsWithTheJoystick()
    {
        Game.Start(typeof(Ejector));
        Game.Run("wait 2.5");
        // Each shot costs a point, so at one shot per 0.2 s, 2.5 s costs about 12.
        Assert.InRange(Life.instance.scoreValue, -13, -11);
        Assert.Equal(Life.instance.scoreValue + "", Game.Text("Score"));
        Assert.All(Flying(), v => Assert.Equal(-40, v.z, 3));
        Game.Run("drag 30 0");
        // A drag of 30 to the right sets the joystick to (1, 0) and turns the turret to face +x.
        Assert.Equal((new Vector2(1, 0), 1f), (Rocker.rocker.v2, System.MathF.Round(Game.Find("Ejector").transform.forward.x, 3)));
        Game.Run("wait 2.5");
        Assert.All(Flying(), v => Assert.Equal(-40, v.x, 3));
        Game.Run("drag 300 0");
        // The knob stops 100 units from the centre however far the drag goes.
        Assert.Equal(100, Rocker.rocker.content.anchoredPosition.magnitude, 3);
    }

    [Fact]
    public void EachPointBelowZeroAddsAMillisecondToTheFiringWait()
    {
        Game.Start(typeof(Ejector));
        Life.instance.scoreValue = -500;
        Game.Run("wait 2.1");
        // At a score of -500 the wait is 0.2 + 0.5 = 0.7 s, so 2.1 s brings three shots and a
        // score of -503.
        Assert.Equal(-503, Life.instance.scoreValue);
    }

    [Fact]
    public void SpecialAttackCostsAHundredStopsFiringForFiveSecondsAndWearsBossesDown()
    {
        Game.Start(typeof(Ejector));
        var recruit = Game.Get<Ejector>().Recruit;
        Game.Run("press attack");
        int score = Life.instance.scoreValue;
        var boss = Game.Spawn("Boss", 5.5f, 8, 0);
        Game.Run("wait 0.5", "press attack");
        // A second press during the attack is free, and the Recruit stays out.
        Assert.Equal((true, score), (recruit.activeSelf, Life.instance.scoreValue));
        Assert.InRange(boss.GetComponent<Boss_move>().number, 25, 35);
        Game.Run("wait 0.6");
        Assert.Equal((false, 1), (boss.activeSelf, Game.Active("Boom").Length));
        Game.Run("wait 3.8");
        Assert.Equal(score, Life.instance.scoreValue);
        Game.Run("wait 0.3");
        Assert.False(recruit.activeSelf);
        // Normal fire resumes at about five seconds and costs points again.
        Assert.True(Life.instance.scoreValue < score);
        Game.Run("press attack");
        // The next attack costs 100, with one point of tolerance.
        Assert.Equal(score - 100, Life.instance.scoreValue, 1.0);
    }
}

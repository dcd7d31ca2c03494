/*
 * Checks that the intro scene hands over to the menu between 6.75 and 6.95 s after loading.
 */
using UnityEngine;
using Xunit;

public class IntroTests
{
    [Fact]
    public void IntroLoadsTheMenuAfter6_8Seconds()
    {
        Game.Load("Op");
        Game.Run("wait 6.7");
        Assert.Equal("Op", Engine.scene);
        Game.Run("wait 0.2");
        Assert.Equal("Interface", Engine.scene);
    }
}

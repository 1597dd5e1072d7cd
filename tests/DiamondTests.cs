/*
 * Checks how each diamond kind falls, rolls and is collected under both level managers. Each test
 * reads cells through Scene.Cell, grid codes through array2D and totals from the manager. Every
 * test starts a new scene, so PlayerPrefs and objects begin empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DiamondTests
{
    [Fact]
    public void Act1DiamondsFallRollAndAreCollected_AWalledInOneStays()
    {
        // An 8 by 7 room, player at (1,1), inner walls (code 9) at (5,1) and (5,2).
        var m = Scene.Act1("t_diam", Scene.Layout(8, 7, 1, 1, (5, 1, 9), (5, 2, 9)));
        var red = Scene.Put<DiamondScript>(m, 3, 3);
        var purple = Scene.Put<FiolDiamScript>(m, 3, 5);
        Scene.Put<DiamondScript>(m, 6, 1);
        var walled = Scene.Put<DiamondScript>(m, 6, 2);
        // After 6 s red has fallen from row 3 to (3,1), and purple has landed on it and rolled to
        // (4,1). The diamond at (6,1) holds walled up at (6,2).
        Scene.Run(6);

        Assert.Equal((3, 1), Scene.Cell(red));
        Assert.Equal((4, 1), Scene.Cell(purple));
        Assert.Equal((6, 2), Scene.Cell(walled));
        // A resting diamond's cell reads 10.
        Assert.Equal(10, m.array2D[6, 2]);
        // vsegoCoint counts all three red diamonds, even the two behind the wall.
        Assert.Equal(3, m.vsegoCoint);
        Assert.Equal(1, m.vsegoFiolCoint);

        // One cell per step: the player goes to (2,1), then onto red at (3,1), then onto purple at
        // (4,1).
        Scene.Step(m, "d");
        Scene.Step(m, "d");
        Assert.Equal(1, m.coinAmount);
        // The red pickup is stored under Diamcsd1 whatever the scene is called.
        Assert.Equal(1, PlayerPrefs.GetInt("Diamcsd1"));
        Assert.Equal("ddestroy", red.GetComponent<Animator>().state);
        Assert.Equal(red.aud, red.GetComponent<AudioSource>().Played.Single());
        Scene.Step(m, "d");
        Assert.Equal(1, m.fiolCoinAmount);
        Assert.Equal("FiolDDestroy", purple.GetComponent<Animator>().state);
        // Red is gone by the end of the next step, while purple needs a further 0.5 s.
        Assert.DoesNotContain(red.gameObject, Host.Objects);
        Scene.Run(0.5f);
        Assert.DoesNotContain(purple.gameObject, Host.Objects);
        // coinAmount stays 1, since the wall at column 5 keeps the other red diamonds out of
        // reach.
        Assert.Equal(1, m.coinAmount);
        Assert.Contains(walled.gameObject, Host.Objects);
    }

    [Fact]
    public void Level2DiamondsFallRollAndAreCollected()
    {
        // A 50 by 50 grid with the player at (6,30); the 48 code-9 cells on row 29 make a floor
        // under row 30.
        var m = Scene.Level2("t_diam2", Enumerable.Range(1, 48).Select(x => (x, 29, 9)).ToArray());
        var first = Scene.Put<Diamond2csd1>(m, 8, 30);
        var second = Scene.Put<DiamondScript2>(m, 8, 33);
        var third = Scene.Put<Diamond2sds2>(m, 10, 30);
        // second falls from (8,33) onto first at (8,30) and rolls to (9,30); with three diamond
        // objects placed, vsegoCoint is 1.
        Scene.Run(3);
        Assert.Equal((9, 30), Scene.Cell(second));
        Assert.Equal(1, m.vsegoCoint);

        // Four steps take the player from (6,30) over first, second and third at (8,30) to
        // (10,30); the coin count is checked after the second.
        Scene.Step(m, "d");
        Scene.Step(m, "d");
        Assert.Equal(1, m.coinAmount);
        Assert.Equal(1, PlayerPrefs.GetInt("Diamcsd1"));
        Scene.Step(m, "d");
        Scene.Step(m, "d");
        foreach (var d in new MonoBehaviour[] { first, second, third })
        {
            Assert.Equal("ddestroy", d.GetComponent<Animator>().state);
        }
        Scene.Run(0.5f);
        Assert.DoesNotContain(third.gameObject, Host.Objects);
        // After third is destroyed, its cell reads 3 because the player now stands there.
        Assert.Equal(3, m.array2D[10, 30]);
    }

    [Fact]
    public void Level2StaticDiamondsGoWhereThePlayerWalks()
    {
        // Seven static diamonds lie in a row right of the player at (6,30), and one sits at (4,30)
        // on the left.
        var m = Scene.Level2("t_static");
        var taken = new MonoBehaviour[]
        {
            Scene.Put<DiamondScript3>(m, 7, 30), Scene.Put<DiamondScript4>(m, 8, 30),
            Scene.Put<DiamondScript5>(m, 9, 30), Scene.Put<DiamondScript6>(m, 10, 30),
            Scene.Put<DiamondScript7>(m, 11, 30), Scene.Put<DiamondcsdmScript>(m, 12, 30),
            Scene.Put<Diamond2csdmines1>(m, 13, 30),
        };
        var behind = Scene.Put<DiamondScript3>(m, 4, 30);
        // One "d" step per taken diamond walks the player across the whole row.
        foreach (var d in taken)
            Scene.Step(m, "d");
        Scene.Run(1);

        foreach (var d in taken)
        {
            Assert.Equal("ddestroy", d.GetComponent<Animator>().state);
            Assert.DoesNotContain(d.gameObject, Host.Objects);
        }
        // behind is never reached, so its animator has no state and it stays in the scene.
        Assert.Null(behind.GetComponent<Animator>().state);
        Assert.Contains(behind.gameObject, Host.Objects);
    }
}

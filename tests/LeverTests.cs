using UnityEngine;
using Xunit;

public class LeverTests
{
    // The first pull lowers the tiles (32, cell 0), the next raises them (37, cell 38); each pull
    // waits for the lever's end state. A box on a tile blocks the pull.
    [Fact]
    public void Act1LeverLowersThenRaisesItsTiles_NotUnderABox()
    {
        var m = Scene.Act1("t_lever", Scene.Layout(10, 6, 3, 1));
        var lever = Scene.Put<SWScript>(m, 4, 1);
        var tile = Scene.Put<SWDaugter>(m, 6, 1);
        lever.swdw = new[] { tile };
        tile.SWitch = lever;
        Scene.Run(0.5f);
        Assert.Equal(38, m.array2D[6, 1]);
        tile.GetComponent<Animator>().Play("New State 0");

        Pull("New State 0");
        Assert.Equal(0, m.array2D[6, 1]);
        Assert.Equal("New State 2", tile.GetComponent<Animator>().state);
        tile.GetComponent<Animator>().Play("New State 4");
        Pull("New State 4");
        Assert.Equal(38, m.array2D[6, 1]);
        Assert.Equal("New State", tile.GetComponent<Animator>().state);

        m = Scene.Act1("t_lever2", Scene.Layout(10, 6, 3, 1));
        lever = Scene.Put<SWScript>(m, 4, 1);
        lever.swdw = new[] { Scene.Put<SWDaugter>(m, 6, 1) };
        Scene.Put<Box>(m, 6, 1);
        Scene.Run(0.5f);
        Scene.Tap("d");
        Assert.True(m.almove);
        Assert.Equal(2, m.array2D[6, 1]);
        Assert.Null(lever.GetComponent<Animator>().state);

        void Pull(string end)
        {
            Scene.Tap("d");
            Scene.Run(0.2f);
            Assert.False(m.almove);
            Assert.False(m.spr.enabled);
            lever.GetComponent<Animator>().Play(end);
            Scene.Run(0.2f);
            Assert.True(m.almove);
            Assert.True(m.spr.enabled);
        }
    }

    // Each pull flips fff; the linked tiles (both kinds) rise to 501 and show swup, then drop to 0
    // and show swdown.
    [Fact]
    public void Level2LeverRaisesAndLowersItsTiles()
    {
        var m = Scene.Level2("t_lever3");
        var lever = Scene.Put<SWScript2csd1>(m, 7, 30);
        var one = Scene.Put<SWDaugh2csd1>(m, 9, 30);
        var two = Scene.Put<SWDaugter2>(m, 10, 30);
        one.SWitch = two.SWitch = lever;
        Scene.Run(0.2f);

        Scene.Tap("d");
        Assert.False(m.almove);
        Assert.Same(one.swser, one.GetComponent<SpriteRenderer>().sprite);
        Scene.Run(1.5f);
        Assert.True(m.almove);
        Assert.False(lever.fff);
        Assert.Equal(new[] { 501, 501 }, new[] { m.array2D[9, 30], m.array2D[10, 30] });
        Assert.Same(two.swup, two.GetComponent<SpriteRenderer>().sprite);

        Scene.Tap("d");
        Scene.Run(1.5f);
        Assert.Equal(new[] { 0, 0 }, new[] { m.array2D[9, 30], m.array2D[10, 30] });
        Assert.Same(two.swdown, two.GetComponent<SpriteRenderer>().sprite);

        // Held from the right for some frames, the lever is pulled once.
        m = Scene.Level2("t_lever4");
        lever = Scene.Put<SWScript2csd1>(m, 5, 30);
        one = Scene.Put<SWDaugh2csd1>(m, 9, 30);
        one.SWitch = lever;
        Scene.Run(0.2f);
        Input.Press("a");
        Scene.Run(0.2f);
        Input.Release("a");
        Scene.Run(1.5f);
        Assert.False(lever.fff);
        Assert.Equal(501, m.array2D[9, 30]);
    }
}

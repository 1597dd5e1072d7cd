/*
 * Checks mines, soft tiles, breakable walls and a breeze column on Act1 and Level2 grids built by
 * the Scene helpers. Each test places components, then runs time or moves the player with Step or
 * Tap. It then reads array2D cells, the Animator state, the AudioSource Played list, and
 * Host.Objects to see which objects were removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TileTests
{
    /// <summary>
    /// Holds 48 tuples, one for each x from 1 to 48, each with 29 and 9. Tests place objects from y
    /// 30 up and append tuples to this array when a scene needs more.
    /// </summary>
    static readonly (int, int, int)[] Floor = Enumerable.Range(1, 48).Select(x => (x, 29, 9)).ToArray();

    [Fact]
    public void MinesExplodeInAChain_NotAfterAOneCellDrop()
    {
        var m = Scene.Level2("t_mines", Floor);
        // The mine at (9,33) drops three cells, while the one at (20,31) drops only one. The
        // stones from (14,33) and (17,33) land on the mines at (14,30) and (17,30).
        var mine = Scene.Put<MinecsdmScript>(m, 9, 33);
        var box = Scene.Put<Boxcdsm>(m, 10, 30);
        var web = Scene.Put<Webdestroycdsm>(m, 8, 30);
        var chained = Scene.Put<MinecsdmScript>(m, 8, 31);
        var hit = new MonoBehaviour[] { Scene.Put<MinecsdmScript>(m, 14, 30), Scene.Put<MinecsdmScript>(m, 17, 30) };
        Scene.Put<Stone2csdmines>(m, 14, 33);
        Scene.Put<Stone2csdmines1>(m, 17, 33);
        var dropped = Scene.Put<MinecsdmScript>(m, 20, 31);
        Scene.Run(3);

        // The first mine, the mine chained at (8,31) and both mines hit by stones must play
        // minexplose and be removed. The box at (10,30) and the web at (8,30) go with them.
        foreach (var gone in hit.Concat(new MonoBehaviour[] { mine, chained }))
        {
            Assert.Equal("minexplose", gone.GetComponent<Animator>().state);
            Assert.DoesNotContain(gone.gameObject, Host.Objects);
        }
        Assert.Equal(0, m.array2D[9, 30]);
        Assert.Equal("boxdestroy", box.GetComponent<Animator>().state);
        Assert.Equal("webdestroy", web.GetComponent<Animator>().state);
        Assert.DoesNotContain(box.gameObject, Host.Objects);
        Assert.DoesNotContain(web.gameObject, Host.Objects);
        // The mine that dropped one cell stays, and (20,30) holds its 5.
        Assert.Contains(dropped.gameObject, Host.Objects);
        Assert.Equal(5, m.array2D[20, 30]);
    }

    // A mine resting on one that a chain reaches goes with it; a stone that fell far and is later
    // pushed onto a mine leaves it.
    [Fact]
    public void AMineAboveAnExplodingMineGoes_AStonePushedOntoAMineDoesNotSetItOff()
    {
        // (11,29,0) follows Floor's own (11,29,9), with (11,28,9) under it. The mine dropped from
        // (12,33) starts the chain, and top, resting on the mine at (10,30), must go with it.
        var m = Scene.Level2("t_stack", Floor.Append((11, 29, 0)).Append((11, 28, 9)).Append((9, 30, 9)).Append((11, 31, 9)).ToArray());
        Scene.Put<MinecsdmScript>(m, 11, 29);
        Scene.Put<MinecsdmScript>(m, 10, 30);
        var top = Scene.Put<MinecsdmScript>(m, 10, 31);
        Scene.Put<MinecsdmScript>(m, 12, 33);
        Scene.Run(3);
        Assert.Equal("minexplose", top.GetComponent<Animator>().state);
        Assert.DoesNotContain(top.gameObject, Host.Objects);

        Check<Stone2csdmines>();
        Check<Stone2csdmines1>();

        static void Check<T>() where T : MonoBehaviour, new()
        {
            // The stone falls from (7,33), and one step right pushes it onto the cell above the
            // mine at (8,29). The mine must keep its 5 and stay.
            var m = Scene.Level2("t_onmine", Floor.Append((8, 29, 0)).Append((8, 28, 9)).ToArray());
            var mine = Scene.Put<MinecsdmScript>(m, 8, 29);
            Scene.Put<T>(m, 7, 33);
            Scene.Run(1);
            Scene.Step(m, "d");
            Scene.Run(1);
            Assert.Equal(5, m.array2D[8, 29]);
            Assert.Contains(mine.gameObject, Host.Objects);
        }
    }

    // A stone that drops into a cell an explosion or a crumble has cleared keeps its 4 there, and
    // a mine that has fallen onto an exploding one goes with its cell cleared.
    [Fact]
    public void StonesDroppingIntoClearedCellsKeepThem()
    {
        // Two groups share this scene. Near x 40, a stone drops onto a mine, a mine falls from
        // (41,35) onto the one at (41,30), and a stone rests on the box at (39,30). Near x 8,
        // stones rest on breakable walls that the tap right sets crumbling.
        var m = Scene.Level2("t_refill", Floor.Append((40, 28, 9)).Append((40, 29, 0)).ToArray());
        Scene.Put<MinecsdmScript>(m, 40, 29);
        Scene.Put<MinecsdmScript>(m, 41, 30);
        Scene.Put<MinecsdmScript>(m, 41, 35);
        Scene.Put<Stone2csdmines>(m, 40, 33);
        Scene.Put<Boxcdsm>(m, 39, 30);
        Scene.Put<Stone2csdmines>(m, 39, 31);
        Scene.Put<BreakWall2csd2>(m, 7, 30);
        Scene.Put<BreakWallcsd2mines1>(m, 8, 30);
        Scene.Put<BreakWall2csd2>(m, 9, 30);
        Scene.Put<Stone2csd2>(m, 8, 31);
        Scene.Put<Stone2csd2>(m, 9, 31);
        Scene.Run(0.1f);
        Scene.Tap("d");
        Scene.Run(3);

        // (39,30), (40,29), (8,30) and (9,30) must end at 4. The two x 41 cells are summed, so
        // both must be 0 wherever the falling mine stopped.
        Assert.Equal(new[] { 4, 4, 0, 4, 4 }, new[] { m.array2D[39, 30], m.array2D[40, 29], m.array2D[41, 30] + m.array2D[41, 31], m.array2D[8, 30], m.array2D[9, 30] });
    }

    // Walked into: each tile plays its clip and goes; a 51 clears it where the script handles it.
    [Fact]
    public void Act1SoftTilesClearWhenWalkedIntoOrExploded()
    {
        var m = Scene.Act1("t_soft", Scene.Layout(8, 6, 2, 1));
        var walked = new MonoBehaviour[] { Scene.Put<WebDestScript>(m, 3, 1), Scene.Put<IceScript>(m, 4, 1), Scene.Put<Trop3egdlaz>(m, 5, 1) };
        var blown = new MonoBehaviour[] { Scene.Put<WebDestScript>(m, 3, 3), Scene.Put<IceScript>(m, 4, 3), Scene.Put<Trop3egdlaz>(m, 5, 3) };
        Scene.Run(0.1f);
        // The ice cell already reads 81 after 0.1 s, before anything touches it.
        Assert.Equal(81, m.array2D[4, 1]);
        foreach (var t in blown)
            m.array2D[Scene.Cell(t).Item1, 3] = 51;
        foreach (var t in walked)
            Scene.Step(m, "d");
        Scene.Run(0.5f);

        var clips = new[] { "webdestroy", "icedestroy", "egdgrasdest" };
        for (int i = 0; i < 3; i++)
        {
            // clips[i] belongs to the i-th tile in both rows, and row 3 cells 3 to 5 must each be
            // 0.
            Assert.Equal(clips[i], walked[i].GetComponent<Animator>().state);
            Assert.Equal(clips[i], blown[i].GetComponent<Animator>().state);
            Assert.Equal(0, m.array2D[3 + i, 3]);
        }
        Assert.DoesNotContain(Host.Objects, o => walked.Concat(blown).Any(t => t.gameObject == o));
    }

    [Fact]
    public void Level2SoftTilesClearWhenWalkedIntoOrExploded()
    {
        var m = Scene.Level2("t_soft2");
        var walked = new MonoBehaviour[]
        {
            Scene.Put<WebDestroy>(m, 7, 30), Scene.Put<WebDestr2csd2>(m, 8, 30), Scene.Put<Webdestroycdsm>(m, 9, 30),
            Scene.Put<WebDestcsdmines1>(m, 10, 30), Scene.Put<Ice4perv>(m, 11, 30),
        };
        var blown = new MonoBehaviour[] { Scene.Put<Webdestroycdsm>(m, 7, 33), Scene.Put<WebDestcsdmines1>(m, 8, 33) };
        Scene.Run(0.1f);
        // The web at (7,30) reads 8 after 0.1 s.
        Assert.Equal(8, m.array2D[7, 30]);
        // Both blown webs get 51 in a single chained assignment.
        m.array2D[7, 33] = m.array2D[8, 33] = 51;
        foreach (var t in walked)
            Scene.Step(m, "d");
        Scene.Run(1);

        // Single throws unless WebDestroy's AudioSource played exactly one clip, and that clip
        // must be its aud.
        Assert.Equal(((WebDestroy)walked[0]).aud, walked[0].GetComponent<AudioSource>().Played.Single());
        Assert.Equal("icedestroy", walked[4].GetComponent<Animator>().state);
        // The first four walked tiles and both blown ones must show webdestroy. The blown cells
        // are summed, so both must reach 0.
        Assert.All(walked.Take(4).Concat(blown), t => Assert.Equal("webdestroy", t.GetComponent<Animator>().state));
        Assert.Equal(0, m.array2D[7, 33] + m.array2D[8, 33]);
        Assert.DoesNotContain(Host.Objects, o => walked.Concat(blown).Any(t => t.gameObject == o));
    }

    [Fact]
    public void Act1BreakableWallsCrumbleFromTheOneWalkedInto()
    {
        var m = Scene.Act1("t_break", Scene.Layout(8, 6, 2, 1));
        // (3,1), (4,1) and (4,2) touch in a chain. (6,3) touches none of them.
        var walls = new[] { Scene.Put<BreakWallScript>(m, 3, 1), Scene.Put<BreakWallScript>(m, 4, 1), Scene.Put<BreakWallScript>(m, 4, 2) };
        var apart = Scene.Put<BreakWallScript>(m, 6, 3);
        Scene.Step(m, "d");
        Scene.Run(1);

        Assert.All(walls, w => Assert.Equal("breakwalldest", w.GetComponent<Animator>().state));
        Assert.DoesNotContain(Host.Objects, o => walls.Any(w => w.gameObject == o));
        // Only (4,1) and (4,2) are read back. The separate wall keeps 66 and its object.
        Assert.Equal(0, m.array2D[4, 1] + m.array2D[4, 2]);
        Assert.Equal(66, m.array2D[6, 3]);
        Assert.Contains(apart.gameObject, Host.Objects);
    }

    // Struck with d from the left or w from below, a wall breaks and passes the crumble right and
    // up; a press from its right only turns the player.
    [Fact]
    public void Level2BreakableWallsCrumbleWhenStruck_NotFromTheRight()
    {
        var m = Scene.Level2("t_break2");
        // Fresh sprites let Assert.Same tell which facing sprite the player shows after a and w.
        m.l2 = new Sprite();
        m.u2 = new Sprite();
        var left = Scene.Put<BreakWall2csd2>(m, 5, 30);
        var struck = Scene.Put<BreakWall2csd2>(m, 7, 30);
        var next = new MonoBehaviour[] { Scene.Put<BreakWall2csd2>(m, 8, 30), Scene.Put<BreakWallcsd2mines1>(m, 8, 31) };
        var above = Scene.Put<BreakWallcsd2mines1>(m, 6, 31);
        var aboveNext = Scene.Put<BreakWall2csd2>(m, 6, 32);
        Scene.Run(0.1f);
        // Pressing left against the wall at (5,30) only switches the sprite to l2, and that cell
        // keeps 6.
        Scene.Tap("a");
        Assert.Same(m.l2, m.spr.sprite);
        Assert.Equal(6, m.array2D[5, 30]);

        // Right on (7,30) clears that cell at once and clears almove. After a second, almove is
        // back, the struck wall shows brkw3, and both walls beyond it are gone.
        Scene.Tap("d");
        Assert.False(m.almove);
        Assert.Equal(0, m.array2D[7, 30]);
        Scene.Run(1);
        Assert.True(m.almove);
        Assert.Equal("brkw3", struck.GetComponent<Animator>().state);
        Assert.All(next, w => Assert.Equal("breakwalldest", w.GetComponent<Animator>().state));
        Assert.Equal(0, m.array2D[8, 30] + m.array2D[8, 31]);

        // Up strikes the wall at (6,31) from below, and the crumble reaches (6,32).
        Scene.Tap("w");
        Assert.Same(m.u2, m.spr.sprite);
        Scene.Run(1);
        Assert.Equal("breakwalldest", aboveNext.GetComponent<Animator>().state);
        Assert.DoesNotContain(Host.Objects, o => next.Concat(new MonoBehaviour[] { struck, above, aboveNext }).Any(w => w.gameObject == o));
        // The wall at (5,30), pressed from its right, must remain.
        Assert.Contains(left.gameObject, Host.Objects);
    }

    // The source fills the free cells above it with pieces that lift a stone; a box pushed into
    // the column takes the lowest piece and the ones above follow.
    [Fact]
    public void ABreezeColumnLiftsAStoneAndFallsApartUnderABox()
    {
        var m = Scene.Act1("t_breeze", Scene.Layout(8, 8, 2, 2));
        var source = Scene.Put<WdweterScript>(m, 4, 1);
        // A WeterokScript placed at (4,2) is handed to the source as prefwetr.
        source.prefwetr = Scene.Put<WeterokScript>(m, 4, 2).gameObject;
        var stone = Scene.Put<StoneDlyaMinuXoloda>(m, 4, 3);
        var box = Scene.Put<Box>(m, 3, 2);
        Scene.Run(6);
        // After 6 s, column 4 reads 7 at the source, 82 in rows 2 to 5, and 4 at row 6, where the
        // stone now sits.
        Assert.Equal(new[] { 7, 82, 82, 82, 82, 4 }, Enumerable.Range(1, 6).Select(y => m.array2D[4, y]));
        Assert.Equal((4, 6), Scene.Cell(stone));

        // Stepping right pushes the box from (3,2) into the column. After 5 s it reads 2 at (4,2),
        // the stone reads 4 at (4,3), rows 4 to 6 are empty, and no WeterokScript object is left.
        Scene.Step(m, "d");
        Scene.Run(5);
        Assert.Equal(new[] { 7, 2, 4, 0, 0, 0 }, Enumerable.Range(1, 6).Select(y => m.array2D[4, y]));
        Assert.DoesNotContain(Host.Objects, o => o.GetComponent<WeterokScript>() != null);
    }
}

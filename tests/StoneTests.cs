/*
 * Runs stone scripts through small scripted scenes: the Scene helpers build a grid, Put places
 * components, Run advances time and Step moves the player, then array2D cells, object cells,
 * rotations and flags are checked. Most tests hold a local generic Check that builds a fresh scene
 * and is called once per stone type, so each listed type must pass the same sequence.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoneTests
{
    // Each stone kind: one falls and rolls off a 10, one is pushed right, then a wall stops it;
    // one pushed left keeps its 4.
    [Fact]
    public void Act1StonesFallRollAndArePushed_NotIntoAWall()
    {
        Check<Stone1>();
        Check<StoneObj>();

        static void Check<T>() where T : MonoBehaviour, new()
        {
            // The stone placed at (11,4) must come to rest at (12,1), one column right of the
            // stone at (11,1), with its cell reading 4.
            var m = Scene.Act1("t_stone", Scene.Layout(14, 6, 6, 1, (9, 1, 9)));
            var pushed = Scene.Put<T>(m, 7, 1);
            Scene.Put<T>(m, 5, 1);
            Scene.Put<T>(m, 11, 1);
            var rolled = Scene.Put<T>(m, 11, 4);
            Scene.Run(5);
            Assert.Equal((12, 1), Scene.Cell(rolled));
            Assert.Equal(4, m.array2D[12, 1]);
            // A z of -90 shows that the stone turned while it rolled.
            Assert.Equal(-90, rolled.transform.eulerAngles.z);

            // One step right pushes the stone from (7,1) to (8,1), and the player follows into
            // (7,1). Cells 6, 7 and 8 then read 0, 3 and 4.
            Scene.Step(m, "d");
            Assert.Equal((8, 1), Scene.Cell(pushed));
            Assert.Equal((7, 1), Scene.Cell(m.player.transform));
            Assert.Equal(new[] { 0, 3, 4 }, new[] { m.array2D[6, 1], m.array2D[7, 1], m.array2D[8, 1] });
            Assert.Equal(-90, pushed.transform.eulerAngles.z);
            Assert.True(m.fgm);

            // This push is refused: neither the stone nor the player moves, and the three flags
            // are checked after it.
            Scene.Step(m, "d");
            Assert.Equal((8, 1), Scene.Cell(pushed));
            Assert.Equal((7, 1), Scene.Cell(m.player.transform));
            Assert.True(m.fg & m.fgf & m.fgm);

            // The first step left brings the player to (6,1). The second pushes the stone at (5,1)
            // to (4,1), which must read 4.
            Scene.Step(m, "a");
            Scene.Step(m, "a");
            Assert.Equal((5, 1), Scene.Cell(m.player.transform));
            Assert.Equal(4, m.array2D[4, 1]);
        }
    }

    [Fact]
    public void Level2StonesFallRollAndArePushed_NotIntoAWall()
    {
        Check<Stone2csd1>();
        Check<Stone>();
        Check<Stone14>();
        Check<Stone2csd2>();
        Check<Stone2csdmines>();
        Check<Stone2csdmines1>();

        static void Check<T>() where T : MonoBehaviour, new()
        {
            var m = Scene.Level2("t_stone2", (6, 29, 9), (7, 29, 9), (8, 29, 9), (9, 30, 9), (11, 29, 9), (11, 30, 10), (12, 29, 9));
            // A fresh Sprite gives Assert.Same an object to compare with the player's sprite after
            // the push. That check is skipped for Stone2csd1.
            m.r2 = new Sprite();
            var pushed = Scene.Put<T>(m, 7, 30);
            var rolled = Scene.Put<T>(m, 11, 33);
            Scene.Run(5);
            Assert.Equal((12, 30), Scene.Cell(rolled));
            Assert.Equal(-90, rolled.transform.eulerAngles.z);

            Scene.Step(m, "d");
            Assert.Equal((8, 30), Scene.Cell(pushed));
            Assert.Equal((7, 30), Scene.Cell(m.player.transform));
            Assert.Equal(new[] { 0, 3, 4 }, new[] { m.array2D[6, 30], m.array2D[7, 30], m.array2D[8, 30] });
            Assert.Equal(-90, pushed.transform.eulerAngles.z);
            if (typeof(T) != typeof(Stone2csd1))
                Assert.Same(m.r2, m.spr.sprite);

            Scene.Step(m, "d");
            Assert.Equal((8, 30), Scene.Cell(pushed));
            Assert.True(m.fg & m.fgf & m.fgm);
        }
    }

    // A stone that falls onto the player kills; one resting above the player's new cell does not.
    [Fact]
    public void FallingStonesCrushThePlayer_RestingOnesDoNot()
    {
        Check<Stone15>();
        Check<StoneDlyaMin>();
        Check<StoneDlyaMinuXoloda>();

        static void Check<T>() where T : MonoBehaviour, new()
        {
            var m = Scene.Act1("t_crush", Scene.Layout(8, 8, 2, 1, (2, 2, 9), (4, 2, 9)));
            Scene.Put<DiamondScript>(m, 3, 1);
            var resting = Scene.Put<T>(m, 3, 2);
            Scene.Run(1);
            // Stepping right removes the diamond under the stone at (3,2). That stone stays put,
            // the lose menu stays hidden and almove stays true.
            Scene.Step(m, "d");
            Scene.Run(1);
            // Check knows T only as a MonoBehaviour, so loseMenuUI and StoneUI are read by
            // reflection. The test throws if a type lacks a public field of that name.
            var lose = (GameObject)typeof(T).GetField("loseMenuUI").GetValue(resting);
            Assert.Equal((3, 2), Scene.Cell(resting));
            Assert.False(lose.activeSelf);
            Assert.True(m.almove);

            Scene.Step(m, "d");
            Scene.Step(m, "d");
            // After two more steps right, a stone placed at (5,5) falls during Run(3). It must
            // show the lose menu and StoneUI and clear almove.
            var falling = Scene.Put<T>(m, 5, 5);
            Scene.Run(3);
            lose = (GameObject)typeof(T).GetField("loseMenuUI").GetValue(falling);
            Assert.True(lose.activeSelf);
            Assert.True(((GameObject)typeof(T).GetField("StoneUI").GetValue(falling)).activeSelf);
            Assert.False(m.almove);
        }
    }

    // After a fall of two cells or more a stone still rolls off a stone below it, and sets off
    // a 5 that it lands on.
    [Fact]
    public void ALongFallRollsOffAStoneAndSetsOffAMine()
    {
        Check<Stone15>();
        Check<StoneDlyaMinuXoloda>();

        static void Check<T>() where T : MonoBehaviour, new()
        {
            var m = Scene.Act1("t_long", Scene.Layout(10, 8, 8, 1, (5, 1, 9), (7, 1, 9)));
            Scene.Put<T>(m, 2, 1);
            Scene.Put<T>(m, 2, 4);
            Scene.Put<T>(m, 6, 4);
            Host.StartScene();
            // The 5 at (6,1) is written only after StartScene. The stone from (6,4) lands on it,
            // and the 51 read back there shows that it was set off.
            m.array2D[6, 1] = 5;
            Scene.Run(5);
            // (2,2) reading 0 and (3,1) reading 4 mean the stone from (2,4) did not stay on the
            // one at (2,1) but ended beside it.
            Assert.Equal(new[] { 0, 4, 51 }, new[] { m.array2D[2, 2], m.array2D[3, 1], m.array2D[6, 1] });
        }
    }

    [Fact]
    public void ATeleportPairCopiesAStone_NotUnderAWall()
    {
        var m = Scene.Act1("t_teleport", Scene.Layout(12, 8, 1, 6, (10, 2, 9)));
        var prefab = Scene.Put<Stone1>(m, 7, 1);
        var falling = new[] { Scene.Put<Stone1>(m, 2, 4), Scene.Put<Stone1>(m, 8, 4) };
        // Two pairs are linked both ways and share the prefab stone at (7,1). The second half of
        // the second pair sits at (10,1), under the 9 at (10,2).
        foreach (var (yellow, cunui) in new[] { (2, 5), (8, 10) })
        {
            var y = Scene.Put<TeleportYellow>(m, yellow, 1);
            var c = Scene.Put<TeleportCunui>(m, cunui, 1);
            y.tlpC = c;
            c.tlpY = y;
            c.prefStn = prefab.gameObject;
        }
        Scene.Run(4);

        // Both dropped stones must be gone. The only Stone1 objects left, in Host.Objects order,
        // are the prefab and one copy at (5,2), and (10,2) still reads 9.
        Assert.DoesNotContain(Host.Objects, o => falling.Any(s => s.gameObject == o));
        var stones = Host.Objects.Select(o => o.GetComponent<Stone1>()).Where(s => s != null).ToList();
        Assert.Equal(new[] { (7, 1), (5, 2) }, stones.Select(Scene.Cell));
        Assert.Equal(4, m.array2D[5, 2]);
        Assert.Equal(9, m.array2D[10, 2]);
    }
}

/*
 * Checks laser emitters on small level boards. Each test builds a board and places emitters, beam
 * pieces and boxes with Scene.Put, then drives the player with Scene.Step and lets time pass with
 * Scene.Run. It then asserts grid values, object cells and the lose-menu state. Beam cells are
 * checked only by the values the grid holds along a beam's row or column.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BeamTests
{
    // Each emitter's piece clones itself ahead; a box pushed into a beam cuts it with no loss,
    // and the player resting in a beam cell loses.
    [Fact]
    public void LaserBeamsKillThePlayer_ABoxCutsThem()
    {
        var m = Scene.Act1("t_beam", Scene.Layout(12, 10, 3, 1));
        var left = Scene.Put<SamLazBLEBO>(m, 8, 3);
        var piece = Scene.Put<Ly4Left>(m, 7, 3);
        left.prefly4 = piece.gameObject;
        Scene.Put<SamLazBHu3>(m, 10, 8).prefly4 = Scene.Put<Ly4Obj>(m, 10, 7).gameObject;
        Scene.Put<SamLazBPRABO>(m, 1, 6).prefly4 = Scene.Put<Ly4Right>(m, 2, 6).gameObject;
        Scene.Put<Box>(m, 3, 2);
        Scene.Run(1);
        // Range(1, 7) covers x 1 to 7, the cells between the board edge and the left emitter at x
        // 8.
        Assert.All(Enumerable.Range(1, 7), x => Assert.Equal(94, m.array2D[x, 3]));
        Assert.All(Enumerable.Range(1, 7), y => Assert.Equal(92, m.array2D[10, y]));
        // Range(2, 8) covers x 2 to 9, starting at the first piece beside the emitter at x 1.
        Assert.All(Enumerable.Range(2, 8), x => Assert.Equal(96, m.array2D[x, 6]));

        // The player starts at (3, 1), so "w" moves it to (3, 2) and pushes the box from (3, 2)
        // into the beam row at (3, 3).
        Scene.Step(m, "w");
        Scene.Run(0.5f);
        // The box now holds 2 at x 3, and the cells beyond it, x 1 and 2, are cleared to 0. Cell x
        // 4, between the box and the emitter, keeps 94.
        Assert.Equal(new[] { 0, 0, 2, 94 }, Enumerable.Range(1, 4).Select(x => m.array2D[x, 3]));
        Assert.False(piece.loseMenuUI.activeSelf);
        Assert.True(m.almove);

        Scene.Step(m, "d");
        // "d" moves the player to (4, 2), and "w" then takes it into (4, 3), a cell still marked
        // 94.
        Scene.Step(m, "w");
        Assert.True(piece.loseMenuUI.activeSelf);
        Assert.True(piece.LazUI.activeSelf);
        Assert.False(m.almove);
    }

    // A crossing stays while a beam feeds it from the left and one from above; a box that cuts
    // the left beam takes it away, and the beam from above runs on through its cell.
    [Fact]
    public void ACrossingGoesWhenOneOfItsBeamsIsCut()
    {
        var m = Scene.Act1("t_cross", Scene.Layout(10, 8, 4, 1));
        Scene.Put<SamLazBPRABO>(m, 3, 3).prefly4 = Scene.Put<Ly4Right>(m, 4, 3).gameObject;
        Scene.Put<SamLazBHu3>(m, 5, 5).prefly4 = Scene.Put<Ly4Obj>(m, 5, 4).gameObject;
        var cross = Scene.Put<Ly4XRight>(m, 5, 3);
        Scene.Put<Box>(m, 4, 2);
        Scene.Run(0.5f);
        // The crossing at (5, 3) sits where the row beam starting at x 4 meets the column beam
        // coming down from y 4.
        Assert.Equal(95, m.array2D[5, 3]);

        // With the player at (4, 1), the push moves the box into (4, 3), the first cell of the row
        // beam.
        Scene.Step(m, "w");
        Scene.Run(0.5f);
        Assert.DoesNotContain(cross.gameObject, Host.Objects);
        // After the cut, the box's cell holds 2 and the crossing's cell takes the column beam's
        // 92.
        Assert.Equal(new[] { 2, 92 }, new[] { m.array2D[4, 3], m.array2D[5, 3] });
    }

    [Fact]
    public void LaserEmittersArePushedAndTheBeamFollows_NotIntoAWall()
    {
        // These four calls cover pushing down, pushing up with two pusher types, and pushing down
        // into a cell holding 9, where nothing moves.
        Left<SamLazaBack21>("s", 1, false);
        Left<SamLazaBack22>("w", -1, false);
        Left<SamLazaBack23>("w", -1, false);
        Left<SamLazaBack21>("s", 1, true);

        var m = Scene.Act1("t_push", Scene.Layout(8, 9, 5, 6));
        var down = Scene.Put<SamLazBHu3>(m, 4, 6);
        // Host.Prefab takes the piece out of the scene, so it only serves as the source that the
        // emitter clones.
        down.prefly4 = Host.Prefab(Scene.Put<Ly4Obj>(m, 0, 0).gameObject);
        Scene.Put<SamLazaBack3>(m, 4, 6).sml = down;
        Scene.Run(1);
        Scene.Step(m, "a");
        Scene.Run(1);
        Assert.Equal((3, 6), Scene.Cell(down));
        Assert.Equal((4, 6), Scene.Cell(m.player.transform));
        // The player at (5, 6) pushes the emitter from (4, 6) to (3, 6). Row 1 then shows the beam
        // in column 3 and nothing in column 4.
        Assert.Equal(new[] { 92, 0 }, new[] { m.array2D[3, 1], m.array2D[4, 1] });

        m = Scene.Act1("t_engine", Scene.Layout(8, 9, 3, 6));
        var engine = Scene.Put<SamLazEngine>(m, 4, 6);
        engine.prefly4 = Host.Prefab(Scene.Put<SamLy4>(m, 0, 0).gameObject);
        Scene.Run(1);
        Scene.Step(m, "d");
        Scene.Run(1);
        Assert.Equal((5, 6), Scene.Cell(engine));
        // The player's new cell (4, 6) holds 3, and the engine's cell holds 91. Its beam fills
        // column 5 from y 1 to 5.
        Assert.Equal(new[] { 3, 91 }, new[] { m.array2D[4, 6], m.array2D[5, 6] });
        Assert.All(Enumerable.Range(1, 5), y => Assert.Equal(92, m.array2D[5, y]));

        var m2 = Scene.Level2("t_samlaz", (8, 32, 2));
        var body = Scene.Put<SamlazScript>(m2, 7, 30);
        var segments = new[] { body.laz1, body.laz2, body.laz3 };
        for (int i = 0; i < 3; i++)
            segments[i].transform.position = new Vector3(7, 31 + i, -1);
        Scene.Step(m2, "d");
        Scene.Run(0.5f);
        // The player at (6, 30) pushes the body from (7, 30) to (8, 30). The old player cell
        // becomes 0, the player's cell 3 and the body's cell 11.
        Assert.Equal((8, 30), Scene.Cell(body));
        Assert.Equal(new[] { 0, 3, 11 }, new[] { m2.array2D[6, 30], m2.array2D[7, 30], m2.array2D[8, 30] });
        // Each segment moves into column 8. The test expects z 2 for the upper two.
        Assert.Equal(new Vector3[] { new(8, 31, -1), new(8, 32, 2), new(8, 33, 2) }, segments.Select(l => l.transform.position));

        static void Left<T>(string key, int side, bool wall) where T : MonoBehaviour, new()
        {
            // The player starts one cell from the emitter on the side given by side, and the
            // opposite cell holds 9 when wall is set. For example, side 1 puts the player at (4,
            // 5) and "s" pushes toward (4, 3).
            var m = Scene.Act1("t_push", Scene.Layout(8, 9, 4, 4 + side, (4, 4 - side, wall ? 9 : 0)));
            var emitter = Scene.Put<SamLazBLEBO>(m, 4, 4);
            emitter.prefly4 = Host.Prefab(Scene.Put<Ly4Left>(m, 0, 0).gameObject);
            // Each pusher type is linked to the emitter through its public field smlp, found by
            // reflection.
            typeof(T).GetField("smlp").SetValue(Scene.Put<T>(m, 4, 4), emitter);
            Scene.Run(1);
            Scene.Step(m, key);
            Scene.Run(1);
            // y is the row the emitter should end on: its start row when the wall blocks it,
            // otherwise one cell toward the push.
            int y = wall ? 4 : 4 - side;
            Assert.Equal((4, y), Scene.Cell(emitter));
            Assert.Equal((4, wall ? 4 + side : 4), Scene.Cell(m.player.transform));
            // The beam is expected across x 1 to 3 of that row, with 8 at the emitter's cell x 4.
            Assert.Equal(new[] { 94, 94, 94, 8 }, Enumerable.Range(1, 4).Select(x => m.array2D[x, y]));
        }
    }
}

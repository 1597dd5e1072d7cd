/*
 * Checks that Box on a level 1 board, and BoxLaz and Boxcdsm on a level 2 board, move one cell per
 * push in each of the four directions. Each case places a 9 three cells ahead of the player, so
 * the second push meets it.
 */
using UnityEngine;
using Xunit;

public class BoxTests
{
    /// <summary>
    /// Each entry pairs a key with the cell step it moves.
    /// </summary>
    static readonly (string key, int dx, int dy)[] Ways = { ("d", 1, 0), ("a", -1, 0), ("w", 0, 1), ("s", 0, -1) };

    // Each way: the box moves one cell and the player takes its cell; then a wall stops it.
    [Fact]
    public void BoxesArePushedFourWays_NotIntoAWall()
    {
        foreach (var (key, dx, dy) in Ways)
        {
            var m = Scene.Act1("t_box", Scene.Layout(9, 9, 4, 4, (4 + 3 * dx, 4 + 3 * dy, 9)));
            Check(Scene.Put<Box>(m, 4 + dx, 4 + dy), () => Scene.Step(m, key), m.array2D, m.player, 4, 4);
            Check2<BoxLaz>();
            Check2<Boxcdsm>();

            void Check2<T>() where T : MonoBehaviour, new()
            {
                var m2 = Scene.Level2("t_box2", (6 + 3 * dx, 30 + 3 * dy, 9));
                Check(Scene.Put<T>(m2, 6 + dx, 30 + dy), () => Scene.Step(m2, key), m2.array2D, m2.player, 6, 30);
            }

            void Check(Component box, System.Action push, int[,] grid, GameObject player, int x, int y)
            {
                push();
                Assert.Equal((x + 2 * dx, y + 2 * dy), Scene.Cell(box));
                Assert.Equal((x + dx, y + dy), Scene.Cell(player.transform));
                // For example, with "d" from (4, 4) the box goes to (6, 4) and the player to (5,
                // 4). The cells read 0, 3 and 2.
                Assert.Equal(new[] { 0, 3, 2 }, new[] { grid[x, y], grid[x + dx, y + dy], grid[x + 2 * dx, y + 2 * dy] });
                // The box's next cell now holds 9, so the box and the player both stay put.
                push();
                Assert.Equal((x + 2 * dx, y + 2 * dy), Scene.Cell(box));
                Assert.Equal((x + dx, y + dy), Scene.Cell(player.transform));
            }
        }
    }
}

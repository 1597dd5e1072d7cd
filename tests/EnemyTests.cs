/*
 * Checks the freeze beam and the enemies that end a level. Each case builds a small Act1 room,
 * runs frames, then reads grid codes, sprites and the lose menus the enemies own. The beam pieces
 * come from a prefab made out of a placed WDLy4BPRaBo.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    // The beam freezes a snake that enters it (it drops as a block), feeds a receiver that fires
    // on, and stops when a box cuts it.
    [Fact]
    public void AFreezeBeamStopsAnEnemyAndFeedsAReceiver()
    {
        // A 12 by 8 room with the player at (3,4), above the box placed at (3,3).
        var m = Scene.Act1("t_freeze", Scene.Layout(12, 8, 3, 4));
        // The WDLy4BPRaBo at (0,0) becomes the prefab that both the emitter at (2,1) and the
        // receiver use as prflBPR.
        var prefab = Host.Prefab(Scene.Put<WDLy4BPRaBo>(m, 0, 0).gameObject);
        Scene.Put<WDLaz>(m, 2, 1).prflBPR = prefab;
        var receiver = Scene.Put<WdLazMakPropyck>(m, 8, 2);
        receiver.prflBPR = prefab;
        var snake = Scene.Put<MoroZiSnake>(m, 5, 4);
        Scene.Put<Box>(m, 3, 3);
        // After 8 s the snake from (5,4) lies at (5,1) as code 4, with its animator off and sprite
        // morozSova. Cells (7,2) to (10,2) read 96, 6, 96, 96, with the receiver at (8,2) as 6.
        Scene.Run(8);
        Assert.Equal(4, m.array2D[5, 1]);
        Assert.False(snake.GetComponent<Animator>().enabled);
        Assert.Same(snake.morozSova, snake.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new[] { 96, 6, 96, 96 }, new[] { m.array2D[7, 2], m.array2D[8, 2], m.array2D[9, 2], m.array2D[10, 2] });
        Assert.Same(receiver.spr1, receiver.GetComponent<SpriteRenderer>().sprite);

        // One downward step pushes the box from (3,3) to (3,2); the beam cells clear to 0 and the
        // receiver's cell turns 26, with sprite spr2.
        Scene.Step(m, "s");
        Scene.Run(1);
        Assert.Equal(new[] { 2, 0, 26, 0 }, new[] { m.array2D[3, 2], m.array2D[7, 2], m.array2D[8, 2], m.array2D[9, 2] });
        Assert.Same(receiver.spr2, receiver.GetComponent<SpriteRenderer>().sprite);

        // The player at (4,3) steps down into the beam; the prefab's LazXolUI and loseMenuUI show
        // and movement stops.
        m = Scene.Act1("t_freeze2", Scene.Layout(8, 6, 4, 3));
        var laz = Scene.Put<WDLaz>(m, 2, 1);
        laz.prflBPR = Host.Prefab(Scene.Put<WDLy4BPRaBo>(m, 0, 0).gameObject);
        Scene.Run(1);
        Scene.Step(m, "s");
        Assert.True(laz.prflBPR.GetComponent<WDLy4BPRaBo>().LazXolUI.activeSelf);
        Assert.True(laz.prflBPR.GetComponent<WDLy4BPRaBo>().loseMenuUI.activeSelf);
        Assert.False(m.almove);
    }

    // An enemy stepping into the player, or the player walking into one, loses the level; off
    // the enemy's line the player lives.
    [Fact]
    public void EnemiesKillOnContact_NotOffTheirLine()
    {
        // The player at (2,2) is off the patrol's row 1 and survives 6 s; one step down puts it on
        // that row.
        var m = Scene.Act1("t_enemy", Scene.Layout(8, 5, 2, 2));
        var patrol = Scene.Put<EnHorCntChest>(m, 5, 1);
        Scene.Run(6);
        Assert.False(patrol.loseMenuUI.activeSelf);
        Scene.Step(m, "s");
        Scene.Run(6);
        Assert.True(patrol.loseMenuUI.activeSelf);
        Assert.True(patrol.Flameui.activeSelf);
        Assert.False(m.almove);

        // A wall at (4,2) keeps the snake at (4,1), so the player walking right from (3,1) runs
        // into it.
        m = Scene.Act1("t_snake", Scene.Layout(8, 5, 3, 1, (4, 2, 9)));
        var snake = Scene.Put<MoroZiSnake>(m, 4, 1);
        Scene.Run(1);
        Scene.Step(m, "d");
        Assert.True(snake.loseMenuUI.activeSelf);
        Assert.True(snake.Flameui.activeSelf);

        // The ship starts at (3,3), in the player's column above (3,1).
        m = Scene.Act1("t_ship", Scene.Layout(8, 6, 3, 1));
        var ship = Scene.Put<ShipLeft>(m, 3, 3);
        Scene.Run(3);
        Assert.True(ship.loseMenuUI.activeSelf);
        Assert.False(m.almove);

        // With its left blocked, the ship still falls onto an enemy below it.
        m = Scene.Act1("t_ship2", Scene.Layout(8, 6, 5, 1, (1, 1, 9)));
        Scene.Put<MoroZiSnake>(m, 1, 2);
        ship = Scene.Put<ShipLeft>(m, 1, 3);
        Scene.Run(3);
        // The ship comes to rest at (1,2), where the snake was, and that cell reads 16.
        Assert.Equal((1, 2), Scene.Cell(ship));
        Assert.Equal(16, m.array2D[1, 2]);
    }

    [Fact]
    public void AStoneFallingOnAnEnemyKillsIt()
    {
        // Walls at (6,1) and (8,1) leave the enemy at (7,1) no room, so the stone from (7,4) lands
        // on it.
        var m = Scene.Act1("t_kill", Scene.Layout(10, 6, 1, 1, (6, 1, 9), (8, 1, 9)));
        var enemy = Scene.Put<EnHorCntChest>(m, 7, 1);
        enemy.nvbChObj = Scene.Add<NevidChestObj>();
        Scene.Put<Stone1>(m, 7, 4);
        Scene.Run(4);

        Assert.Equal("die", enemy.GetComponent<Animator>().state);
        Assert.DoesNotContain(enemy.gameObject, Host.Objects);
        // The kill raises the linked NevidChestObj's k, the value a ChestIFScript compares with n.
        Assert.Equal(1, enemy.nvbChObj.k);
    }
}

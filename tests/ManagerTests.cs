using UnityEngine;
using Xunit;

public class ManagerTests
{
    [Fact]
    public void Act1HeldKeyMovesThePlayerOneCell()
    {
        var m = Scene.Act1("t_act1", Scene.Layout(5, 5, 2, 1, (3, 3, 9)));
        Scene.Step(m, "d");

        Assert.Equal(0, m.array2D[2, 1]);
        Assert.Equal(3, m.array2D[3, 1]);
        Assert.Equal(new Vector3(3, 1, -2), m.player.transform.position);
        Scene.Run(4);
        Assert.Equal(new Vector3(9, 5, -12), m.mcamera.transform.position);
    }
}

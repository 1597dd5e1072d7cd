using UnityEngine;
using Xunit;

public class DoorTests
{
    // With no key nothing happens; with one the key is spent, the overlay plays, and at its end
    // state the door cell clears and the door slides up.
    [Fact]
    public void LockedDoorsOpenWithAKey_NotWithout()
    {
        Check<DverSvitchGold>(m => m.goldKey = 1, "ZolRight", "New State 0");
        Check<DverSvitchSerb>(m => m.serebrKey = 1, "Serb", "New State 1");

        var m = Scene.Act1("t_zol", Scene.Layout(8, 5, 2, 1));
        var zol = Scene.Put<DverZolScript>(m, 1, 1);
        zol.dver.transform.position = new Vector3(5, 1, -1);
        Scene.Run(2);
        Assert.Equal(0, m.array2D[5, 1]);
        Assert.Equal((5, 2), Scene.Cell(zol.dver.transform));

        static void Check<T>(System.Action<Act1LevManager> giveKey, string clip, string end) where T : MonoBehaviour, new()
        {
            var m = Scene.Act1("t_lock", Scene.Layout(8, 5, 4, 1));
            dynamic door = Scene.Put<T>(m, 3, 1);
            door.dver.transform.position = new Vector3(6, 1, -1);
            Scene.Run(1);
            Assert.Equal(48, m.array2D[6, 1]);
            Assert.True(m.almove);

            giveKey(m);
            Scene.Run(0.5f);
            Animator overlay = door.playerZolR.GetComponent<Animator>();
            Assert.Equal(clip, overlay.state);
            Assert.False(m.almove);
            Assert.Equal(0, m.goldKey + m.serebrKey);
            Assert.Equal(48, m.array2D[6, 1]);

            overlay.Play(end);
            Scene.Run(1.5f);
            Assert.True(m.almove);
            Assert.Equal(0, m.array2D[6, 1]);
            Assert.Equal((6, 2), Scene.Cell(((GameObject)door.dver).transform));
        }
    }

    // Anything but 0, 2 or 17 on the plate opens the door; a box leaves it shut; off again, it shuts.
    [Fact]
    public void APressurePlateHoldsADoorOpen_NotUnderABox()
    {
        var m = Scene.Act1("t_plate", Scene.Layout(10, 5, 2, 1));
        Scene.Put<Box>(m, 3, 1);
        var plate = Scene.Put<DverSvitch>(m, 4, 1);
        plate.dver.transform.position = new Vector3(7, 1, -1);
        Scene.Step(m, "d");
        Scene.Run(1);
        Assert.Equal(43, m.array2D[7, 1]);

        Scene.Step(m, "d");
        Scene.Run(1);
        Assert.Equal(0, m.array2D[7, 1]);
        Assert.Equal((7, 2), Scene.Cell(plate.dver.transform));

        Scene.Step(m, "a");
        Scene.Run(1.5f);
        Assert.Equal(43, m.array2D[7, 1]);
        Assert.Equal((7, 1), Scene.Cell(plate.dver.transform));
    }
}

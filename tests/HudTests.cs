using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
    [Fact]
    public void CountersFollowTheManager()
    {
        var m = Scene.Act1("t_hud", Scene.Layout(8, 5, 2, 1));
        Scene.Put<DiamondScript>(m, 3, 1);
        Scene.Put<FiolDiamScript>(m, 5, 1);
        var texts = new[] { Counter<TextCoinCounter>(), Counter<FiolDiamCounter>(), Counter<GoldCounter>(), Counter<SerebrCounter>() };
        Host.Frame(Scene.Dt);
        Host.Frame(Scene.Dt);
        Assert.Equal(new[] { "0/1", "0/1", "0", "0" }, texts.Select(t => t.text));

        m.goldKey = 2;
        m.serebrKey = 1;
        Scene.Step(m, "d");
        Assert.Equal(new[] { "1/1", "0/1", "2", "1" }, texts.Select(t => t.text));

        Text Counter<T>() where T : MonoBehaviour, new()
        {
            return Scene.Put<T>(m).gameObject.AddComponent<Text>();
        }
    }

    // Unreachable at Start or later: the notice shows and time stops; reachable again: it hides
    // and time runs.
    [Fact]
    public void TheInternetCheckPausesWhileUnreachable()
    {
        Scene.New("Main");
        Application.internetReachability = NetworkReachability.NotReachable;
        var check = Scene.Put<InternetCheck>(null);
        Host.Frame(Scene.Dt);
        Assert.True(check.internUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(check.GameIsPaused);

        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Host.Frame(Scene.Dt);
        Assert.False(check.internUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Application.internetReachability = NetworkReachability.NotReachable;
        Host.Frame(Scene.Dt);
        Assert.True(check.internUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    // Past 6% of the screen height the larger travel sets dir (a tie counts as vertical) until the
    // touch ends or is cancelled; a shorter move is a tap and leaves dir.
    [Fact]
    public void SwipesSetADirectionUntilTheTouchEnds()
    {
        Scene.New("Main");
        var sw = Scene.Add<Sw>();
        Host.Frame(Scene.Dt);
        float far = Screen.height * 0.1f, near = Screen.height * 0.05f;
        Assert.Equal(4, Swipe(-far, 10));
        Assert.Equal(8, Swipe(far, far));
        Assert.Equal(2, Swipe(10, -far));
        Assert.Equal(6, Swipe(far, 10));
        Assert.Equal(6, Swipe(near, 0));

        Touch(TouchPhase.Ended, 0, 0);
        Assert.Equal(0, sw.dir);
        Swipe(far, 10);
        Touch(TouchPhase.Canceled, 0, 0);
        Assert.Equal(0, sw.dir);

        int Swipe(float dx, float dy)
        {
            Touch(TouchPhase.Began, 0, 0);
            Touch(TouchPhase.Moved, dx, dy);
            return sw.dir;
        }

        static void Touch(TouchPhase phase, float x, float y)
        {
            Input.SetTouches(new Touch { phase = phase, position = new Vector3(100 + x, 100 + y) });
            Host.Frame(Scene.Dt);
        }
    }

    // Steps into free cells and into 7, pushes a 2 left, up or down; a wall stops it, and a 2 on
    // its right only sets peredvflag. At the edge wall it stays.
    [Fact]
    public void TheSimpleWalkerStepsAndPushes_NotIntoAWall()
    {
        var m = Scene.Level2("t_actor", (1, 5, 3), (3, 6, 2), (2, 6, 2), (2, 7, 9), (2, 4, 2), (3, 4, 7), (4, 4, 2));
        m.almove = false;
        var actor = Scene.Put<Actor>(m, 1, 5);
        var anim = actor.GetComponent<Animator>();
        Scene.Run(0.1f);
        foreach (var key in "ddwawss")
        {
            Scene.Tap(key.ToString());
            Scene.Run(0.5f);
        }
        Assert.Equal((2, 4), Scene.Cell(actor));
        Assert.Equal(new[] { 2, 2, 2 }, new[] { m.array2D[3, 7], m.array2D[1, 6], m.array2D[2, 3] });
        Assert.True(anim.GetBool("sss"));
        Assert.False(actor.peredvflag);

        Scene.Tap("d");
        Scene.Run(0.5f);
        Assert.Equal((3, 4), Scene.Cell(actor));
        Assert.True(anim.GetBool("ddd"));
        Scene.Tap("d");
        Scene.Run(0.5f);
        Assert.Equal((3, 4), Scene.Cell(actor));
        Assert.True(actor.peredvflag);
        Assert.Equal(2, m.array2D[4, 4]);

        // Pressed against the edge wall at column 1 and row 1, it stays.
        m = Scene.Level2("t_actor2", (1, 1, 3));
        m.almove = false;
        actor = Scene.Put<Actor>(m, 1, 1);
        Scene.Run(0.1f);
        Scene.Tap("a");
        Scene.Tap("s");
        Assert.Equal((1, 1), Scene.Cell(actor));
    }
}

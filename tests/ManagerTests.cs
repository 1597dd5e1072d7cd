/*
 * Checks the grid and movement rules of both managers. Some cases use small Layout rooms, and
 * others load the shipped azt1 and csd1 files, comparing array2D and the spawned walls with the
 * text. Each line of a layout file is one column x, and its comma fields are the rows y.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ManagerTests
{
    [Fact]
    public void Act1HeldKeyMovesThePlayerOneCell()
    {
        // A 5 by 5 room with a wall at (3,3); one held "d" moves the player from (2,1) to (3,1).
        var m = Scene.Act1("t_act1", Scene.Layout(5, 5, 2, 1, (3, 3, 9)));
        Scene.Step(m, "d");

        Assert.Equal(0, m.array2D[2, 1]);
        Assert.Equal(3, m.array2D[3, 1]);
        // In Act1 the player sits at z -2, while in Level2 it sits at z -1.
        Assert.Equal(new Vector3(3, 1, -2), m.player.transform.position);
        // After 4 s the camera rests at (9,5,-12).
        Scene.Run(4);
        Assert.Equal(new Vector3(9, 5, -12), m.mcamera.transform.position);
    }

    [Fact]
    public void Act1LoadsTheShippedAzt1Layout()
    {
        // A null layout writes no file, so Resources.Load reads the shipped azt1.
        var m = Scene.Act1("azt1", null);
        Host.StartScene();

        string[] lines = (Resources.Load("azt1") as TextAsset).text.Split('\n');
        int walls = 0;
        foreach (GameObject go in Host.Objects)
        {
            Vector3 p = go.transform.position;
            if (go.name == "edgewall(Clone)" || go.name == "wall(Clone)")
            {
                // A "9" in the file spawns wall and a "1" spawns edgewall, and array2D holds the
                // same code.
                Assert.Equal(go.name == "wall(Clone)" ? "9" : "1", lines[(int)p.x].Split(',')[(int)p.y]);
                Assert.Equal(go.name == "wall(Clone)" ? 9 : 1, m.array2D[(int)p.x, (int)p.y]);
                walls++;
            }
        }
        // Every 1 and 9 in the file must have made exactly one wall object.
        Assert.Equal(string.Join(",", lines).Split(',', '\n').Count(c => c == "1" || c == "9"), walls);
        Assert.Equal(new Vector3(2, 1, -2), m.player.transform.position);
        Assert.Equal(3, m.array2D[2, 1]);
        Assert.Equal(new Vector3(9, 1, -12), m.mcamera.transform.position);
    }

    [Fact]
    public void Level2LoadsCsd1AndWalksByASwipe()
    {
        // For csd1, Level2 writes no layout, so the shipped file loads.
        var m = Scene.Level2("csd1");
        Host.StartScene();
        string[] lines = (Resources.Load("csd1") as TextAsset).text.Split('\n');
        for (int x = 0; x < 50; x++)
            Assert.Equal(lines[x], string.Join(",", Enumerable.Range(0, 50).Select(y => m.array2D[x, y])));
        Assert.Equal(new Vector3(6, 30, -1), m.player.transform.position);

        Host.Frame(Scene.Dt);
        Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector3(100, 100) });
        Host.Frame(Scene.Dt);
        // A sideways move of 7% of the screen height counts as a swipe; frames run, at most 100,
        // until pospl reaches (7,30,-1).
        Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector3(100 + Screen.height * 0.07f, 100) });
        for (int i = 0; i < 100 && m.pospl != new Vector3(7, 30, -1); i++)
            Host.Frame(Scene.Dt);
        Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector3(200, 100) });
        Scene.Run(1);

        // After the touch ends, dir is 0, the player has moved one cell right, and its old cell is
        // cleared.
        Assert.Equal(0, m.sw.dir);
        Assert.Equal(new Vector3(7, 30, -1), m.player.transform.position);
        Assert.Equal(3, m.array2D[7, 30]);
        Assert.Equal(0, m.array2D[6, 30]);

        // A layout saved with a newline at its end loads as well.
        m = Scene.Level2("t_newline");
        // A trailing newline is appended before Start runs, and the player's 3 still lands at
        // (6,30).
        File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "t_newline.txt"), "\n");
        Host.StartScene();
        Assert.Equal(3, m.array2D[6, 30]);
    }
}

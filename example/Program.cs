/*
 * Runs the azt1 level with no engine: it wires the level manager, a diamond, a coin counter and an
 * exit by hand, starts the scene, then replays the argument's keys one at a time in 0.05-second
 * frames. Each key is held until the player settles on a new cell, or for at most 100 frames, and
 * is then released. After one more second of frames it prints the grid and the stored result.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part for the azt1 level: builds the scene its scene file would, then holds
/// each key of the argument (a, d, w, s) until the player rests on its next cell, and prints the
/// grid, the coin counter and the stars saved for azt1.
/// </summary>
public static class Program
{
    const float Dt = 0.05f;

    public static void Main(string[] args)
    {
        string keys = args.Length > 0 ? args[0] : "";
        // Here this only sets the active scene name, so any script that asks for it gets azt1; the
        // objects are all built below.
        SceneManager.LoadScene("azt1");

        // The cross-links are all set before StartScene, so every Awake and Start already sees
        // them.
        Act1LevManager brd = Make<Act1LevManager>(0, 0);
        brd.sw = Make<Sw>(0, 0);
        brd.pscrpt = Make<PauseScript>(0, 0);
        brd.mcamera = Make<Camera>(0, 0);
        brd.player = Make<Animator>(0, 0).gameObject;
        brd.spr = brd.player.AddComponent<SpriteRenderer>();
        brd.edgewall = new GameObject("edgewall");
        brd.wall = new GameObject("wall");
        brd.wall.AddComponent<SpriteRenderer>();
        brd.backgr = new GameObject("floor");
        brd.almove = true;

        DiamondScript diamond = Make<DiamondScript>(4, 2);
        diamond.gameObject.AddComponent<Animator>();
        diamond.gameObject.AddComponent<AudioSource>();
        diamond.aud = new AudioClip { length = 1f };
        diamond.brd = brd;
        diamond.player = brd.player;
        diamond.sw = brd.sw;

        TextCoinCounter counter = Make<TextCoinCounter>(0, 0);
        Text text = counter.gameObject.AddComponent<Text>();
        counter.brd = brd;

        ExitScript exit = Make<ExitScript>(6, 1);
        exit.brd = brd;
        exit.playerBeg = brd.player;
        exit.ExitBlackScreen = new GameObject("black screen");
        exit.ExitBlackScreen.SetActive(false);
        exit.zv1 = new GameObject("star 1");
        exit.zv2 = new GameObject("star 2");
        exit.zv3 = new GameObject("star 3");

        // Awake runs here for each object built above; the first Frame then runs every Start
        // before any key is held.
        Host.StartScene();
        Host.Frame(Dt);
        foreach (char key in keys)
        {
            Vector3 from = brd.pospl;
            Input.Press(key.ToString());
            for (int i = 0; i < 100; i++)
            {
                Host.Frame(Dt);
                // A key is done once the player sits on pospl, pospl differs from its value before
                // the key, and fg, fgf and fgm are all true. A key that moves nothing is held for
                // the full 100 frames, which is five seconds.
                if (brd.player.transform.position == brd.pospl && brd.pospl != from && brd.fg & brd.fgf & brd.fgm)
                {
                    break;
                }
            }
            Input.Release(key.ToString());
        }
        // These 20 frames are one more second of game time, so timers and coroutines due within it
        // run before the printout.
        for (int i = 0; i < 20; i++)
        {
            Host.Frame(Dt);
        }

        string[] lines = (Resources.Load("azt1") as TextAsset).text.Split('\n');
        // The grid has one column per text line and one row per comma value in the first line. y
        // counts down, so the top row prints first.
        for (int y = lines[0].Split(',').Length - 1; y >= 0; y--)
        {
            string row = "";
            for (int x = 0; x < lines.Length; x++)
            {
                // PadLeft(2) keeps two-digit cell values aligned.
                row += (x > 0 ? " " : "") + brd.array2D[x, y].ToString().PadLeft(2);
            }
            Console.WriteLine(row);
        }
        Console.WriteLine("coins " + text.text);
        Console.WriteLine(PlayerPrefs.HasKey("azt1") ? "stars " + PlayerPrefs.GetInt("azt1") : "no stars");
    }

    /// <summary>
    /// The object is placed at (x, y, -1). When this is called before StartScene, its Awake waits
    /// until StartScene.
    /// </summary>
    static T Make<T>(float x, float y) where T : Component, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = new Vector3(x, y, -1);
        return go.AddComponent<T>();
    }
}

using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a level scene in code as its scene file would, on the engine stand-in, and plays it.
/// </summary>
static class Scene
{
    public const float Dt = 0.05f;

    /// <summary>A layout: edge walls 1 around floor 0, the player's 3, then the given cells.</summary>
    public static string Layout(int w, int h, int px, int py, params (int x, int y, int code)[] cells)
    {
        var g = new int[w, h];
        for (int x = 0; x < w; x++)
            for (int y = 0; y < h; y++)
                g[x, y] = x == 0 || y == 0 || x == w - 1 || y == h - 1 ? 1 : 0;
        g[px, py] = 3;
        foreach (var c in cells)
            g[c.x, c.y] = c.code;
        var text = new StringBuilder();
        for (int x = 0; x < w; x++)
        {
            for (int y = 0; y < h; y++)
                text.Append(y == 0 ? "" : ",").Append(g[x, y]);
            if (x < w - 1)
                text.Append('\n');
        }
        return text.ToString();
    }

    /// <summary>A new empty scene with this name, its layout (if given) written where Resources.Load reads.</summary>
    public static void New(string name, string layout = null)
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        if (layout != null)
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt"), layout);
        SceneManager.LoadScene(name);
    }

    /// <summary>An object at a cell with a sprite, an animator, an audio source and T.</summary>
    public static T Add<T>(float x = -5, float y = -5) where T : Component, new()
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.position = new Vector3(x, y, -1);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>An inactive object (a menu, an overlay, an item) with a sprite and an animator.</summary>
    public static GameObject Ui(string name)
    {
        var ui = new GameObject(name);
        ui.AddComponent<SpriteRenderer>();
        ui.AddComponent<Animator>();
        ui.SetActive(false);
        return ui;
    }

    /// <summary>
    /// A level object T at a cell, its Inspector fields filled as in a level: the manager (if
    /// any), its player and Sw, a 1 s clip, a blank sprite, a button, and a Ui object for every
    /// other GameObject.
    /// </summary>
    public static T Put<T>(MonoBehaviour brd, float x = -5, float y = -5) where T : Component, new()
    {
        T c = Add<T>(x, y);
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            Type t = f.FieldType;
            if (t.IsInstanceOfType(brd))
                f.SetValue(c, brd);
            else if (brd != null && (t == typeof(Sw) || f.Name == "player"))
                f.SetValue(c, brd.GetType().GetField(t == typeof(Sw) ? "sw" : "player").GetValue(brd));
            else if (f.GetValue(c) != null)
                continue;
            else if (t == typeof(AudioClip))
                f.SetValue(c, new AudioClip { length = 1f });
            else if (t == typeof(Sprite))
                f.SetValue(c, new Sprite { name = f.Name });
            else if (t == typeof(GameObject))
                f.SetValue(c, Ui(f.Name));
            else if (t == typeof(Button))
                f.SetValue(c, new GameObject(f.Name).AddComponent<Button>());
        }
        return c;
    }

    public static Act1LevManager Act1(string name, string layout)
    {
        New(name, layout);
        var m = Manager<Act1LevManager>();
        m.almove = true;
        return m;
    }

    public static Level2Manager Level2(string name, params (int x, int y, int code)[] cells)
    {
        New(name, name == "csd1" ? null : Layout(50, 50, 6, 30, cells));
        return Manager<Level2Manager>();
    }

    /// <summary>A level manager with what its scene gives it: Sw, PauseScript, camera, player, blank tiles.</summary>
    static T Manager<T>() where T : MonoBehaviour, new()
    {
        dynamic m = Add<T>();
        m.sw = Add<Sw>();
        m.pscrpt = Add<PauseScript>();
        m.mcamera = Add<Camera>();
        m.spr = Add<SpriteRenderer>();
        m.player = m.spr.gameObject;
        m.edgewall = new GameObject("edgewall");
        m.wall = Ui("wall");
        m.backgr = new GameObject("backgr");
        return m;
    }

    /// <summary>The cell an object stands on (its position rounded).</summary>
    public static (int, int) Cell(Component c)
    {
        Vector3 p = c.transform.position;
        return ((int)Math.Round(p.x), (int)Math.Round(p.y));
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Dt)
            Host.Frame(Dt);
    }

    /// <summary>Holds a key until a step begins (at most 5 s), then lets it go and waits until the player rests.</summary>
    public static void Step(Act1LevManager m, string key)
    {
        Hold(key, () => m.pospl, m.player, () => m.fg & m.fgf & m.fgm);
    }

    public static void Step(Level2Manager m, string key)
    {
        Hold(key, () => m.pospl, m.player, () => m.fg & m.fgf & m.fgm);
    }

    /// <summary>Presses a key for one frame.</summary>
    public static void Tap(string key)
    {
        Input.Press(key);
        Host.Frame(Dt);
        Input.Release(key);
    }

    static void Hold(string key, Func<Vector3> target, GameObject player, Func<bool> flags)
    {
        Vector3 from = target();
        Input.Press(key);
        for (int i = 0; i < 100 && target() == from; i++)
            Host.Frame(Dt);
        Input.Release(key);
        for (int i = 0; i < 100 && !(player.transform.position == target() && flags()); i++)
            Host.Frame(Dt);
        Host.Frame(Dt);
    }
}

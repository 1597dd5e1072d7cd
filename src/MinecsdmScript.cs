/*
 * Drives a mine on the grid brd.array2D; its cell holds 5 while it is idle. The logical cell pos
 * moves one step at a time and transform.position glides after it, so every move waits until the
 * two match. An idle mine falls through 0 or 15, rolls off another mine when a side is free, and
 * can be pushed sideways by the player. Landing after a fall of two or more cells, or finding 51
 * in its own cell, marks the surrounding 2, 8 and 5 cells as 51 and starts Explode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Unity;
using UnityEngine.UI;
using UnityEngine.InputSystem;
public class MinecsdmScript:MonoBehaviour
{
    Animator animator;
    Vector3 pos;
    public int per;
    /// <summary>
    /// ka counts quarter turns: each roll or push to the right subtracts one, to the left adds one,
    /// and xa = 90 * ka is the z angle in degrees; for example, two pushes right give ka -2 and xa
    /// -180.
    /// </summary>
    int ka;
    public bool vl;
    float speed = 5f;
    public GameObject player;
    float xa = 1f;
    public Sw sw;
    /// <summary>
    /// km counts the cells fallen in the current drop. A landing after two or more cells sets off
    /// the mine, and a landing after exactly one resets it.
    /// </summary>
    public int km;
    /// <summary>
    /// almove gates falling, rolling and pushing. It is cleared when Explode starts or when a 51
    /// appears below, and this class never sets it back to true.
    /// </summary>
    public bool almove = true;
    public Level2Manager brd;
    bool ff = true;
    void Start()
    {

        // Comparing pos with transform.position tells whether the mine is at rest between steps.
        pos = transform.position;
        animator = GetComponent<Animator>();
        // The casts to int need whole-number coordinates. Neighbours are read without range
        // checks, so the mine must never sit on the outer ring of array2D.
        brd.array2D[(int)pos.x, (int)pos.y] = 5;
        per = brd.array2D[(int)pos.x, (int)pos.y];
    }
    void Update()
    {
        // Chain reaction: a 51 in this cell turns every neighbour holding 2, 8 or 5 into 51 and
        // then starts the explosion.
        if (brd.array2D[(int)pos.x, (int)pos.y] == 51)
        {
            // All eight neighbours are checked. A mine there (value 5) becomes 51 and runs this
            // same block itself, so blasts spread across touching mines.
            if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 2 | brd.array2D[(int)pos.x, (int)pos.y + 1] == 8 | brd.array2D[(int)pos.x, (int)pos.y + 1] == 5)
            {
                brd.array2D[(int)pos.x, (int)pos.y + 1] = 51; per = brd.array2D[(int)pos.x, (int)pos.y + 1];
            }
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 2 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 8 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 5)
            {
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 51; per = brd.array2D[(int)pos.x, (int)pos.y - 1];
            }
            if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 2 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 8 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 5)
            {
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 51; per = brd.array2D[(int)pos.x + 1, (int)pos.y];
            }
            if (brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 2 | brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 8 | brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 5)
            {
                brd.array2D[(int)pos.x + 1, (int)pos.y + 1] = 51; per = brd.array2D[(int)pos.x + 1, (int)pos.y + 1];
            }
            if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 2 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 8 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 5)
            {
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y];
            }
            if (brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 2 | brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 8 | brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 5)
            {
                brd.array2D[(int)pos.x - 1, (int)pos.y + 1] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y - 1];
            }
            if (brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 2 | brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 8 | brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 5)
            {
                brd.array2D[(int)pos.x - 1, (int)pos.y - 1] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y - 1];
            }
            if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 2 | brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 8 | brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 5)
            {
                brd.array2D[(int)pos.x + 1, (int)pos.y - 1] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y - 1];
            }
            // This runs every frame while the cell stays 51; ff lets Explode start only once, so a
            // later start cannot clear what has dropped into the cell since.
            if (ff)
            {
                ff = false;
                StartCoroutine(Explode());
            }

        } if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 51 & transform.position == pos)
        {
            almove = false;
        }
        // After a fall of two or more cells with movement stopped, the mine primes itself as 51,
        // until Explode has started.
        if (transform.position == pos & km >= 2 & !almove & ff)
        {
            brd.array2D[(int)pos.x, (int)pos.y] = 51;
        }
        if (almove)
        {
            // After a step, pos differs from transform.position, so the checks that follow in this
            // frame fail and the mine moves one cell per arrival.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 & transform.position == pos)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 5;
                km++;
                pos += Vector3.down;
            }
            // A 15 below counts as open space and is overwritten by the mine.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 15 & transform.position == pos)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 5;
                km++;
                pos += Vector3.down;
            }
            // A drop of exactly one cell has no effect: falling from row 5 to row 4 leaves km at
            // 1, and km is reset here.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] != 0 & transform.position == pos & km == 1)
            { km = 0; }
            // Landing on anything other than 0 or 15 after two or more cells, for example from row
            // 6 to row 4 with km 2, marks the eight neighbours and starts Explode at once.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] != 0 & brd.array2D[(int)pos.x, (int)pos.y - 1] != 15
                & transform.position == pos & km >= 2)
            {
                if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 2 | brd.array2D[(int)pos.x, (int)pos.y + 1] == 8 | brd.array2D[(int)pos.x, (int)pos.y + 1] == 5)
                {
                    brd.array2D[(int)pos.x, (int)pos.y + 1] = 51; per = brd.array2D[(int)pos.x, (int)pos.y + 1];
                }
                if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 2 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 8 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 5)
                {
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 51; per = brd.array2D[(int)pos.x, (int)pos.y - 1];
                }
                if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 2 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 8 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 5)
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 51; per = brd.array2D[(int)pos.x + 1, (int)pos.y];
                }
                if (brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 2 | brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 8 | brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 5)
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y + 1] = 51; per = brd.array2D[(int)pos.x + 1, (int)pos.y + 1];
                }
                if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 2 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 8 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 5)
                {
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y];
                }
                if (brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 2 | brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 8 | brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 5)
                {
                    brd.array2D[(int)pos.x - 1, (int)pos.y + 1] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y - 1];
                }
                if (brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 2 | brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 8 | brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 5)
                {
                    brd.array2D[(int)pos.x - 1, (int)pos.y - 1] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y - 1];
                }
                if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 2 | brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 8 | brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 5)
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y - 1] = 51; per = brd.array2D[(int)pos.x - 1, (int)pos.y - 1];
                }
                km = 0;
                ff = false;
                StartCoroutine(Explode());
            }
            // Resting on another mine, it rolls right if both the side cell and the cell below
            // that are 0. Otherwise it tries the left under the same test, and it stays put if
            // neither side is free.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 5 & transform.position == pos)
            {
                if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0
                    & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
                {
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 5;
                    pos += Vector3.right;
                    vl = true;
                    ka--;
                    xa = 90 * ka;
                }
                else if (brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0
                    & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
                {
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 5;
                    pos += Vector3.left;
                    vl = true;
                    ka++;
                    xa = 90 * ka;
                }

            }
            // A push needs the player in the opposite side cell (3), a 0 beyond the mine, brd.fg
            // set and the player at rest. The player takes the mine's cell and brd.fg is cleared,
            // so no second push starts until it is set again.
            if ((Input.GetKey("d") | sw.dir == 6) & transform.position == pos &
                brd.fg & player.transform.position == brd.pospl &&
                brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {

                brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 5;
                brd.fg = false;
                player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.r2;
                brd.n = 6;
                // The player target advances half a cell; the manager's n == 6 block adds the other
                // half.
                brd.pospl = brd.pospl + Vector3.right / 2;
                ka--;
                xa = 90 * ka;
                pos += Vector3.right;
            }
            // Mirror of the push right: the player stands on the right, the free cell is on the
            // left, and the sprite and direction are brd.l2 and n = 4.
            if ((Input.GetKey("a") | sw.dir == 4) & transform.position == pos &
                brd.fg & player.transform.position == brd.pospl &&
                brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
            {

                brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 5;
                brd.fg = false;
                player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
                brd.n = 4;
                brd.pospl = brd.pospl + Vector3.left / 2;
                ka++;
                xa = 90 * ka;
                pos += Vector3.left;

            }
            // This runs only while almove is true, so once Explode starts the sprite and its
            // rotation freeze where they are, even between cells.
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
            transform.eulerAngles = new Vector3(0, 0, xa);
        }
    }
    /// <summary>
    /// The cell keeps its current value for the first half second and is cleared when the blast
    /// animation starts; the object goes half a second later, about one second in all.
    /// </summary>
    IEnumerator Explode()
        {
        almove = false;
        yield return new WaitForSeconds(0.5f);
        animator.Play("minexplose");
        brd.array2D[(int)pos.x, (int)pos.y] = 0;
        Destroy(gameObject,0.5f);
        }
    /// <summary>
    /// Nothing starts this coroutine.
    /// </summary>
    IEnumerator wait()
        {
        yield return new WaitForSeconds(0.5f);
        }
}

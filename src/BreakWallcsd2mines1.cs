/*
 * Breakable wall on a Level2Manager grid, marked 6 in array2D. A rightward or upward press with a
 * 3 next to it clears the cell, runs a 0.6 s strike sequence with brd.almove held false, and
 * removes the object after 0.7 s. A 66 arriving in its cell crumbles it after 0.07 s. Both paths
 * turn a neighbour still holding 6 into 66, so a row or column of walls falls one after another;
 * leftward and downward presses only swap the player's sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Breakable wall for the Level2Manager grid, with the same logic as BreakWall2csd2.
/// </summary>
public class BreakWallcsd2mines1 : MonoBehaviour
{
    private Vector3 pos;
    private float speed = 0.1f;
    private Animator anim;
    private Animator anim2;
    public GameObject player;
    /// <summary>
    /// Grid cell of the wall, set once in Start from the truncated position.
    /// </summary>
    private int x;
    private int y;
    private float t;
    private bool boxf = false;
    private bool ff = true;
    public Level2Manager brd;
    public Sw sw;
   public Sprite brkw1;
   public Sprite brkw2;
    public Sprite brkw3;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        x = (int)pos.x;
        y = (int)pos.y;
        brd.array2D[x, y] = 6;
        // anim belongs to the player, anim2 to this wall.
        anim = player.GetComponent<Animator>();
        anim2 = GetComponent<Animator>();

    }
    private void Update()
    {
        // 66 means the chain has reached this wall; ff lets Crumble start only once, and it sets
        // the cell to 0 after 0.07 s.
        if (brd.array2D[x, y] == 66 && ff)
        {
            ff = false;
            StartCoroutine(Crumble());
        }
        // The check on the cell being 6 makes the break start only once; BreakRight sets the cell
        // to 0 straight away.
        if ((Input.GetKey("d")|| sw.dir == 6)  && player.transform.position == brd.pospl && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 && brd.array2D[(int)pos.x, (int)pos.y] == 6)
        {
            StartCoroutine(BreakRight());
            // 0.7 s is longer than the 0.6 s that BreakRight waits in total, so brd.almove is set
            // back to true before destruction stops the coroutine.
            Destroy(gameObject, 0.7f);
        }

        // This press never breaks the wall; it only sets the l2 sprite.
        if ((Input.GetKey("a") || sw.dir == 4)  && player.transform.position == brd.pospl && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3)
        {
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
        }
        if ((Input.GetKey("w") || sw.dir == 8)  && player.transform.position == brd.pospl && brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 && brd.array2D[(int)pos.x, (int)pos.y] == 6)
        {
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.u2;
            StartCoroutine(BreakUp());
            // Same margin over the 0.6 s of waits in BreakUp.
            Destroy(gameObject, 0.7f);
        }
        if ((Input.GetKey("s") || sw.dir == 2)  && player.transform.position == brd.pospl && brd.array2D[(int)pos.x, (int)pos.y + 1] == 3)
        {
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.d2;
        }
    }
    IEnumerator Crumble()
    {
        yield return new WaitForSeconds(0.07f);
        // Only the cells at x + 1 and y + 1 are passed on. A wall at (3,2) next to a crumbling
        // wall at (4,2) stays standing, while one at (5,2) is marked 66 and crumbles about 0.07 s
        // later.
        if (brd.array2D[x + 1, y] == 6)
        {
            brd.array2D[x + 1, y] = 66;
        }
        if (brd.array2D[x, y + 1] == 6)
        {
            brd.array2D[x, y + 1] = 66;

        }
        // Cleared after marking the neighbours; ff already blocks a second Crumble.
        brd.array2D[x, y] = 0;
        anim2.Play("breakwalldest");
        Destroy(gameObject, 0.3f);
    }
    IEnumerator BreakRight()
    {
        brd.almove = false;
        // Setting 0 before the first yield makes the cell-is-6 test fail on the very next frame.
        brd.array2D[x, y] = 0;
        if (brd.array2D[x + 1, y] == 6)
        {
            brd.array2D[x + 1, y] = 66;
        }
        anim.SetBool("panimright", false);
        anim.SetBool("panimleft", false);
        anim.SetBool("left1", false);
        anim.SetBool("left2", false);
        anim.SetBool("right1", false);
        anim.SetBool("right2", false);
        anim.SetBool("rz1", false);
        anim.SetBool("rz2", false);
        anim.SetBool("lz1", false);
        anim.SetBool("lz2", false);
        anim.SetBool("top1", false);
        anim.SetBool("top2", false);
        anim.SetBool("topn", false);
        anim.SetBool("bot1", false);
        anim.SetBool("bot2", false);
        anim.SetBool("botn", false);
        anim.SetBool("pmr1", true);
        anim.SetBool("pmr2", false);
        anim.SetBool("right2", false);
        // Three 0.2 s steps follow: pmr1, then pmr2 with brkw1, then brkw2, then brkw3 and
        // brd.almove back to true.
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("pmr1", false);
        anim.SetBool("right2", false);
        anim.SetBool("pmr2", true);
        anim2.Play("brkw1");
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("pmr2", false);
        anim2.Play("brkw2");
        yield return new WaitForSeconds(0.2f);
        anim2.Play("brkw3");
        brd.almove = true;
    }
    /// <summary>
    /// The upward version of BreakRight: the chain goes to the cell above.
    /// </summary>
    IEnumerator BreakUp()
    {
        brd.almove = false;
        brd.array2D[x, y] = 0;
        if (brd.array2D[x, y + 1] == 6)
        {
            brd.array2D[x, y + 1] = 66;
        }
        anim.SetBool("panimright", false);
        anim.SetBool("panimleft", false);
        anim.SetBool("left1", false);
        anim.SetBool("left2", false);
        anim.SetBool("right1", false);
        anim.SetBool("right2", false);
        anim.SetBool("rz1", false);
        anim.SetBool("rz2", false);
        anim.SetBool("lz1", false);
        anim.SetBool("lz2", false);
        anim.SetBool("top1", false);
        anim.SetBool("top2", false);
        anim.SetBool("topn", false);
        anim.SetBool("bot1", false);
        anim.SetBool("bot2", false);
        anim.SetBool("botn", false);
        anim.SetBool("pmr1", true);
        anim.SetBool("pmr2", false);
        anim.SetBool("right2", false);
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("pmr1", false);
        anim.SetBool("right2", false);
        anim.SetBool("pmr2", true);
        anim2.Play("brkw1");
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("pmr2", false);
        anim2.Play("brkw2");
        yield return new WaitForSeconds(0.2f);
        anim2.Play("brkw3");
        brd.almove = true;
    }
}

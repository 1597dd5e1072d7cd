/*
 * Runs a lever on a Level2Manager board that flips fff each time the player pushes into it from
 * any side. Update starts Pull when the cell on the side being pushed from holds 3, the player
 * rests on brd.pospl and swf is set. Pull blocks movement and drives the player's animator through
 * the poses pmr1, pmr2 and right2 over 0.4 s while swapping the lever sprite, then restores swf
 * and almove. SWDaugh2csd1 and SWDaugter2 watch swf and fff during that window to set their cells.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SWScript2csd1 : MonoBehaviour
{
    public Vector3 pos;
    private Animator anim;
    public Level2Manager brd;
    public SpriteRenderer spr;
    public GameObject player;
    public Sw sw;
    public int ksw;
    public int ks;
    public Sprite swdef;
    public Sprite swpol;
    public bool swf = true;
    public bool fff = true;
    void Start()
    {
    pos = transform.position;
    brd.array2D[(int)pos.x, (int)pos.y] = 88;
    anim = player.GetComponent<Animator>();
    }

    void Update()
    {
        // Pressing right needs the 3 at x-1. The three checks below mirror this: left needs x+1,
        // up needs y-1 and down needs y+1.
        if ((Input.GetKey("d")||sw.dir == 6) & player.transform.position == brd.pospl&brd.array2D[(int)pos.x - 1, (int)pos.y] == 3&swf)
        {
            StartCoroutine(Pull());
        }
        // Pushing from the right, above or below runs the same guarded pull, so a held key
        // toggles fff once per pull, not once per frame.
        if ((Input.GetKey("a")||sw.dir == 4) & player.transform.position == brd.pospl
        && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3&swf)
        {
            StartCoroutine(Pull());
        }
        if ((Input.GetKey("w")||sw.dir == 8) & player.transform.position == brd.pospl
        && brd.array2D[(int)pos.x, (int)pos.y - 1] == 3&swf)
        {
            StartCoroutine(Pull());
        }
        if ((Input.GetKey("s")||sw.dir == 2) & player.transform.position == brd.pospl
        && brd.array2D[(int)pos.x, (int)pos.y + 1] == 3&swf)
        {
            StartCoroutine(Pull());
        }
    }
    /// <summary>
    /// swf is cleared first so the Update checks cannot start a second Pull while this one waits.
    /// fff flips once per pull: starting from true, the first pull leaves it false, so the
    /// daughters show swup and write 501, and the second pull returns it to true, giving 0 and
    /// swdown.
    /// </summary>
    IEnumerator Pull(){
        brd.almove = false;
        swf = false;
        fff = !fff;
            // Every other pose bool is cleared before one is set, so each stage leaves the
            // player's animator with a single active pose.
            anim.SetBool("panimright",false);
            anim.SetBool("panimleft",false);
            anim.SetBool("left1",false);
            anim.SetBool("left2",false);
            anim.SetBool("right1",false);
            anim.SetBool("right2",false);
            anim.SetBool("rz1",false);
            anim.SetBool("rz2",false);
            anim.SetBool("lz1",false);
            anim.SetBool("lz2",false);
            anim.SetBool("top1",false);
            anim.SetBool("top2",false);
            anim.SetBool("topn",false);
            anim.SetBool("bot1",false);
            anim.SetBool("bot2",false);
            anim.SetBool("botn",false);
            anim.SetBool("pmr1",true);
            anim.SetBool("pmr2",false);
            anim.SetBool("right2",false);
        gameObject.GetComponent<SpriteRenderer>().sprite = swpol;
        
        // The first stage holds for 0.2 s with swpol shown, and the second holds another 0.2 s
        // with swdef restored.
        yield return new WaitForSeconds(0.2f);
            anim.SetBool("panimright",false);
            anim.SetBool("panimleft",false);
            anim.SetBool("left1",false);
            anim.SetBool("left2",false);
            anim.SetBool("right1",false);
            anim.SetBool("right2",false);
            anim.SetBool("rz1",false);
            anim.SetBool("rz2",false);
            anim.SetBool("lz1",false);
            anim.SetBool("lz2",false);
            anim.SetBool("top1",false);
            anim.SetBool("top2",false);
            anim.SetBool("topn",false);
            anim.SetBool("bot1",false);
            anim.SetBool("bot2",false);
            anim.SetBool("botn",false);
            anim.SetBool("pmr1",false);
            anim.SetBool("right2",false);
            anim.SetBool("pmr2",true);
        gameObject.GetComponent<SpriteRenderer>().sprite = swdef;
        yield return new WaitForSeconds(0.2f);
            anim.SetBool("panimright",false);
            anim.SetBool("panimleft",false);
            anim.SetBool("left1",false);
            anim.SetBool("left2",false);
            anim.SetBool("right1",false);
            anim.SetBool("right2",false);
            anim.SetBool("rz1",false);
            anim.SetBool("rz2",false);
            anim.SetBool("lz1",false);
            anim.SetBool("lz2",false);
            anim.SetBool("top1",false);
            anim.SetBool("top2",false);
            anim.SetBool("topn",false);
            anim.SetBool("bot1",false);
            anim.SetBool("bot2",false);
            anim.SetBool("botn",false);
            anim.SetBool("pmr1",false);
            anim.SetBool("pmr2",false);
            anim.SetBool("right2",true);
            // Another pull, and player movement, can start only from here on.
            swf = true;
            brd.almove = true;
    }
}

/*
 * Runs one stone on brd.array2D with half-cell rolls and a fall counter that can end the level.
 * Gravity comes first: a fall through 0, 17, 92, 94 or 96 raises k; landing on a 3 after a fall
 * shows the lose UI; a 10, 4 or (after a short fall) 5 below lets the stone roll; a 55 removes it.
 * A stone at rest that matches none of these either resets, or rewrites a 5 below to 51 after a
 * longer fall. Pushes follow, gated by brd.almove and jiv, and a pending second half move runs
 * last. fk and nap track the pending half, and the grid is updated for the full cell at the start.
 */
using UnityEngine;

public class Stone15 : MonoBehaviour {

    private Vector3 pos;
    private Animator anim;
    private AudioSource maudio;
    public GameObject loseMenuUI;
    public GameObject StoneUI;
    /// <summary>
    /// ka moves in steps of 0.5, so each half move turns the stone 45 degrees.
    /// </summary>
    private float ka;
    public bool stonealmove = true;
    public bool jiv = true;
    public GameObject player;
    public Sw sw;
    public Act1LevManager brd;
    private float xa = 1;
    private bool fk = true;
    private int nap;
    /// <summary>
    /// k counts the cells fallen since the counter was last reset. It decides both the loss and
    /// what a landing on 5 does.
    /// </summary>
    private int k;

    void Start () {

        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 4;
        maudio = GetComponent<AudioSource>();
    }
    
    void Update () {
        // Codes 0, 17, 92, 94 and 96 below count as open. Each one-cell drop adds 1 to k, and the
        // code below is overwritten with 4.
        if (transform.position == pos & fk & (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 17 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 92 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 94 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 96))
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
            k++;
        }
        else if (transform.position == pos & fk & brd.array2D[(int)pos.x, (int)pos.y -1] == 3 & k >= 1)
        {
            // Landing directly on a 3 after at least one cell of falling opens loseMenuUI and
            // StoneUI and clears brd.almove, which blocks the pushes below. This branch repeats
            // every frame while the stone rests there.
            loseMenuUI.SetActive(true);
            StoneUI.SetActive(true);
            brd.almove = false;
        }
        else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 4 | (brd.array2D[(int)pos.x, (int)pos.y - 1] == 5 & k <= 1)) & transform.position == pos & fk)
        {
            // Resting on ledge, stone or (after a short fall) code 5 resets the fall count, so a
            // later roll onto the player counts only new falls; a longer fall onto 5 is left to
            // the landing branch below.
            k = 0;
            // Codes 92, 94 and 96 count as empty for rolling too, both beside the stone and
            // diagonally below it. A right roll is tried before a left one.
            if ((brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 92 | brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 94 | brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 96) 
                & (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 92 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 94 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 96))
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                // The grid already shows the full cell, but pos moves only half a unit; nap 6
                // queues the other half. Example from x 5: cell 6 becomes 4, pos.x becomes 5.5 and
                // xa becomes -45.
                nap = 6;
                ka -= 0.5f;
                xa = 90 * ka;
                pos += Vector3.right/2;
            }
            else if ((brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 92 | brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 94 | brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 96) 
                & (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 92 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 96))
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                nap = 4;
                ka += 0.5f;
                xa = 90 * ka;
                pos += Vector3.left/2;
            }
        }
        else if (transform.position == pos & fk & brd.array2D[(int)pos.x, (int)pos.y - 1] == 55)
        {
            // Setting jiv to false stops the push block from acting for the rest of this frame,
            // before Unity removes the object.
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            jiv = false;
            Destroy(gameObject);
        }
        else if (transform.position == pos & fk)
        {
            // Reached at rest when no branch above matched. After at most one fallen cell, the
            // sound stops and k resets. After three drops onto an unlisted code, k stays 3.
            if(k <= 1)
            {
                maudio.Stop();
                nap = 0;
                k = 0;
            }
            else if(brd.array2D[(int)pos.x, (int)pos.y - 1] == 5)
            {
                maudio.Stop();
                // A fall of two or more cells onto 5 rewrites it to 51. No gravity branch above
                // matches a 51 below, so the stone stays there unless pushed or the grid changes.
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 51;
            }
        }

        if (brd.almove & jiv)
        {
            // The input and rest checks gate an inner grid check. A target of 92, 94 or 96 is
            // overwritten with 4, like 0.
            if ((Input.GetKey("d") | sw.dir == 6) & transform.position == pos & brd.fg & brd.fgf & player.transform.position == brd.pospl & fk)
            {
                if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 92 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 94 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 96))
                {
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                    fk = false;
                    maudio.Play();
                    brd.fgm = false;
                    anim.SetBool("kl1", false);
                    anim.SetBool("kl2", false);
                    // kr1 is the only bool set true on a right push; every other listed bool is
                    // cleared.
                    anim.SetBool("kr1", true);
                    anim.SetBool("kr2", false);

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

                    brd.n = 6;
                    // The player's target advances half a unit, the same as the stone's first half
                    // move.
                    brd.pospl += Vector3.right / 2;
                    nap = 6;
                    ka -= 0.5f;
                    xa = 90 * ka;
                    pos += Vector3.right/2;
                }
            }
            if ((Input.GetKey("a") | sw.dir == 4) & transform.position == pos & brd.fg & brd.fgf & player.transform.position == brd.pospl & fk)
            {
                // The left push mirrors the right one: the 3 must be on the right, kl1 is set, and
                // nap, brd.n, ka and pos take left values.
                if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 92 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 96))
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                    fk = false;
                    maudio.Play();
                    brd.fgm = false;
                    anim.SetBool("kl1", true);
                    anim.SetBool("kl2", false);
                    anim.SetBool("kr1", false);
                    anim.SetBool("kr2", false);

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

                    brd.n = 4;
                    brd.pospl += Vector3.left / 2;
                    nap = 4;
                    ka += 0.5f;
                    xa = 90 * ka;
                    pos += Vector3.left/2;
                }
            }
        }

        // Once the first half has arrived, the second half completes the cell. Example from x 5
        // moving left: 4.5 becomes 4, ka goes 0.5 to 1, and xa becomes 90.
        if (!fk & nap == 4 & transform.position == pos)
        {

            ka += 0.5f;
            xa = 90 * ka;
            pos += Vector3.left/2;
            nap = 0;
            fk = true;
        }
        if (!fk & nap == 6 & transform.position == pos)
        {

            ka -= 0.5f;
            xa = 90 * ka;
            pos += Vector3.right/2;
            nap = 0;
            fk = true;
        }
        // The rate comes from brd.speed, so each stone reading the same manager moves equally
        // fast.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        transform.eulerAngles = new Vector3(0, 0, xa);
    }
}

/*
 * Pushes the left-firing SamLazBLEBO emitter up or down while it occupies this handler's fixed
 * cell, pos, which is read once at Start. On w or sw.dir 8 with the player below, or on s or
 * sw.dir 2 with the player above, it swaps codes 3, 8 and 0 in brd.array2D, sets the step
 * animation, shifts brd.pospl half a cell and moves smlp.pos one cell, and the emitter then glides
 * there itself.
 */
using UnityEngine;

public class SamLazaBack22 : MonoBehaviour
{
    public Vector3 pos;
    private Animator anim;
    public SamLazBLEBO smlp;
    private int nap;
    public bool stonealmove = true;
    private bool fk = true;
    public int ko = 1;
    public int po = 1;
    public bool vl=false;
    public GameObject player;
    public Sw sw;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Requires the emitter at rest (transform equal to smlp.pos) and code 8 in this cell, so
        // the handler acts only while the emitter sits here; once the emitter is pushed off, this
        // cell holds 3 and the check fails until 8 returns.
        if ((Input.GetKey("w")|sw.dir==8) & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl & smlp.transform.position == smlp.pos &&  // если рядом с игроком Ђтолканей
                                                                        brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 & brd.array2D[(int)pos.x, (int)pos.y] == 8 & brd.array2D[(int)pos.x, (int)pos.y + 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 8;
            // Clearing brd.fg also stops the downward branch below from firing in the same frame,
            // because that branch requires brd.fg too.
            brd.fg = false;
            anim.SetBool("kl1", false);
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
            anim.SetBool("topn", false);
            anim.SetBool("bot1", false);
            anim.SetBool("bot2", false);
            anim.SetBool("botn", false);
            // brd.k parity alternates the step frames: k = 3 gives top1 and then k becomes 4, so
            // the next push, up or down, shows the second frame.
            if (brd.k % 2 == 1)
            {
                anim.SetBool("top1", true);
                anim.SetBool("top2", false);
            }
            else
            {
                anim.SetBool("top1", false);
                anim.SetBool("top2", true);
            }
            // brd.n takes the same value as the sw.dir code for this direction, 8 here and 2 in
            // the branch below.
            brd.n = 8;
            brd.k += 1;
            brd.pospl += Vector3.up / 2f;
            smlp.ff = true;
            smlp.pos += Vector3.up;
        }
        // Downward counterpart: the player must be in the cell above (y+1) and the cell below must
        // be empty; afterwards y+1 holds 0, this cell holds 3 and y-1 holds 8.
        if ((Input.GetKey("s")|sw.dir==2) & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl & smlp.transform.position == smlp.pos &&  // если рядом с игроком Ђтолканей
                                                                        brd.array2D[(int)pos.x, (int)pos.y + 1] == 3 & brd.array2D[(int)pos.x, (int)pos.y] == 8 & brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 8;
            brd.fg = false;
            anim.SetBool("kl1", false);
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
            anim.SetBool("botn", false);
            if (brd.k % 2 == 1)
            {
                anim.SetBool("bot1", true);
                anim.SetBool("bot2", false);
            }
            else
            {
                anim.SetBool("bot1", false);
                anim.SetBool("bot2", true);
            }
            brd.n = 2;
            brd.k += 1;
            brd.pospl += Vector3.down / 2f;
            smlp.ff = true;
            smlp.pos += Vector3.down;
        }
    }
}

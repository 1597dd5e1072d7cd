/*
 * Moves the SamLazBLEBO emitter one cell up when the player, directly below it in brd.array2D,
 * presses w or sw.dir reports 8; the emitter then glides to its new pos on its own.
 */
using UnityEngine;

/// <summary>
/// Upward-only push handler for the left-firing emitter, for a cell where pushing down is not
/// offered.
/// </summary>
public class SamLazaBack23 : MonoBehaviour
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
        // Every term must hold in one frame: the board flags fg, fgm and fgf, the player resting
        // on brd.pospl, the emitter resting on smlp.pos, code 3 below, code 8 in this fixed cell
        // and an empty cell above.
        if ((Input.GetKey("w")|sw.dir==8) & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl & smlp.transform.position == smlp.pos &&  // если рядом с игроком Ђтолканей
                                                                        brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 & brd.array2D[(int)pos.x, (int)pos.y] == 8 & brd.array2D[(int)pos.x, (int)pos.y + 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 8;
            // Clearing brd.fg makes any push check that requires it fail until the flag is set
            // true again.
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
            // Parity picks the step frame: k = 2 gives top2, then k becomes 3 and the next push
            // shows top1.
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
            brd.n = 8;
            brd.k += 1;
            brd.pospl += Vector3.up / 2f;
            smlp.ff = true;
            smlp.pos += Vector3.up;
        }
    }
}

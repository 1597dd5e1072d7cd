using UnityEngine;

/// <summary>
/// Push handler for the left-firing emitter (SamLazBLEBO): stands on a cell the emitter, whose
/// grid code is 8, may hold, and shoves it one cell down when the player is directly above.
/// </summary>
public class SamLazaBack21 : MonoBehaviour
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
        // Fires only when every move lock (fg, fgm, fgf) is open and both player and emitter have
        // reached their targets, so a second push cannot start mid-slide. Needs player (3) above,
        // emitter (8) here, empty (0) below.
        if ((Input.GetKey("s")|sw.dir==2) & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl & smlp.transform.position == smlp.pos &&  // если рядом с игроком Ђтолканей
                                                                        brd.array2D[(int)pos.x, (int)pos.y + 1] == 3 & brd.array2D[(int)pos.x, (int)pos.y] == 8 & brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
        {
            // Grid moves in one step: player into this cell, emitter one below, old player cell
            // cleared.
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
            // Alternates bot1/bot2 by the parity of brd.k so consecutive steps use the two walk
            // frames in turn, e.g. k=3 gives bot1 and k=4 gives bot2.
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
            // Player target moves only half a cell here.
            brd.pospl += Vector3.down / 2f;
            smlp.ff = true;
            smlp.pos += Vector3.down;
        }
    }
}

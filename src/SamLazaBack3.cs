/*
 * Watches a fixed cell. When the downward-firing emitter rests there with the player on its right,
 * pressing a or sw.dir 4 pushes it one cell left: codes 0, 3 and 7 shift in brd.array2D and
 * sml.pos moves, so the emitter glides left.
 */
using UnityEngine;

/// <summary>
/// Leftward push handler for the downward-firing emitter (SamLazBHu3, grid code 7); the player must
/// stand to the right.
/// </summary>
public class SamLazaBack3 : MonoBehaviour
{
    public Vector3 pos;
    private Animator anim;
    public SamLazBHu3 sml;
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
        // Example with this cell at x = 5: the push needs [6, y] = 3, [5, y] = 7 and [4, y] = 0,
        // and afterwards [6, y] = 0, [5, y] = 3 and [4, y] = 7.
        if ((Input.GetKey("a")|sw.dir==4) & brd.fg & brd.fgf & brd.fgm &  player.transform.position == brd.pospl & sml.transform.position == sml.pos &&  // если рядом с игроком Ђтолканей
        brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x, (int)pos.y] == 7 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
        {
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 7;
            fk = false;
            // Clearing brd.fg makes any push check that requires it fail until it is set true
            // again.
            brd.fg = false;
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", false);
            anim.SetBool("kr1", false);
            anim.SetBool("kr2", false);
            anim.SetBool("panimright", false);
            anim.SetBool("panimleft", false);
            anim.SetBool("left1", true);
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
            // The player target moves only half a cell left, although the grid already places the
            // player in the emitter's old cell.
            brd.pospl += Vector3.left / 2f;
            nap = 4;
            sml.ff = true;
            sml.pos += Vector3.left;
        }
    }
}

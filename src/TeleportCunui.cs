/*
 * Moves a teleport block, code 56, on an Act1LevManager board and spawns copies of what sits on
 * its linked TeleportYellow. It falls through cells holding 0, 92, 94 or 96, climbs over 7 or 82
 * when the cell above is 0, and the player can push it a full cell sideways. As with the stone,
 * board codes change first and the transform follows through MoveTowards, with transform.position
 * == pos gating each new step.
 */
using UnityEngine;

public class TeleportCunui : MonoBehaviour
{
    public Vector3 pos;
    private Animator anim;
    public bool vk;
    public bool vl;
    public TeleportYellow tlpY;
    public Sw sw;
    public GameObject prefStn;
    public GameObject prefMine;
    public GameObject player;
    public Act1LevManager brd;

    void Start()
    {
        pos = transform.position;
        anim = brd.player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 56;
    }

    void Update()
    {
        // When the cell above tlpY holds 4, the code StoneObj writes, prefStn appears one cell
        // above this block at z -1, and vl clears so this happens once. vk does the same for 5 and
        // prefMine. With the block at (3,5), the copy appears at (3,6,-1).
        if (brd.array2D[(int)tlpY.pos.x, (int)tlpY.pos.y +1] == 4 & transform.position == pos & vl)
        {
            vl = false;
            Instantiate(prefStn, new Vector3((int)pos.x, (int)pos.y+1, -1f), Quaternion.identity);
        }
        if (brd.array2D[(int)tlpY.pos.x, (int)tlpY.pos.y +1] == 5 & transform.position == pos & vk)
        {
            vk = false;
            Instantiate(prefMine, new Vector3((int)pos.x, (int)pos.y+1, -1f), Quaternion.identity);
        }

        if (transform.position == pos)
        {
            // Falling takes priority; the climb test runs only when the cell below blocks the
            // fall.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 92||brd.array2D[(int)pos.x, (int)pos.y - 1] == 94||brd.array2D[(int)pos.x, (int)pos.y - 1] == 96)
            {
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 56;
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                pos += Vector3.down;
            }
            else if (transform.position == pos
             && (brd.array2D[(int)pos.x, (int)pos.y - 1] == 7 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 82) && brd.array2D[(int)pos.x, (int)pos.y + 1] == 0)
            {
                // Climbing writes 56 above and clears its own cell, leaving the 7 or 82 below
                // untouched.
                brd.array2D[(int)pos.x, (int)pos.y + 1] = 56;
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                pos += Vector3.up;
            }

        }

        if (brd.almove)
        {
            // Same gate as a stone push but with no fk flag. The target cell may also hold 82, 92,
            // 94 or 96, and the push overwrites it with 56.
            if ((Input.GetKey("d")||sw.dir == 6) & transform.position == pos & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl)
            {
                if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 && (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 92||brd.array2D[(int)pos.x + 1, (int)pos.y]==94||brd.array2D[(int)pos.x + 1, (int)pos.y]==96||brd.array2D[(int)pos.x + 1, (int)pos.y] == 82))
                {
                    
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 56;
                    brd.fgm = false;
                    anim.SetBool("kl1", false);
                    anim.SetBool("kl2", false);
                    anim.SetBool("kr1", true);
                    anim.SetBool("kr2", false);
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
                    brd.n = 6;
                    brd.pospl += Vector3.right/2f;
                    // The block moves a whole cell in one step while brd.pospl moves only half, so
                    // the block reaches its new cell in a single MoveTowards run.
                    pos += Vector3.right;
                }
            }
            if ((Input.GetKey("a")||sw.dir == 4) & transform.position == pos & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl)
            {
                if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 && (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 92||brd.array2D[(int)pos.x - 1, (int)pos.y]==94||brd.array2D[(int)pos.x - 1, (int)pos.y]==96||brd.array2D[(int)pos.x - 1, (int)pos.y] == 82))
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 56;
                    brd.fgm = false;
                    anim.SetBool("kl1", true);
                    anim.SetBool("kl2", false);
                    anim.SetBool("kr1", false);
                    anim.SetBool("kr2", false);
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
                    brd.n = 4;
                    brd.pospl += Vector3.left/2f;
                    pos += Vector3.left;
                }
            }
        }
        // Runs every frame, so the block keeps gliding toward pos until the two are equal; only
        // then can the step tests above pass.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
    }
}

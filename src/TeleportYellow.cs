/*
 * A block that holds one cell of brd.array2D, marked 55, and copies a 4 or 5 from the cell above
 * it into the empty cell above the tlpC object. Each frame it first copies that value and raises
 * tlpC.vl or tlpC.vk. It then falls through cells holding 0, 92, 94 or 96, or rises one cell when
 * it rests on 7 or 82 with an empty cell above. While brd.almove is true, the d or a key, or
 * sw.dir 6 or 4, pushes it one cell when a 3 sits on the opposite side. The transform then glides
 * toward pos, and every grid rule waits until it has arrived.
 */
using UnityEngine;

public class TeleportYellow : MonoBehaviour
{
    /// <summary>
    /// Target cell in whole grid units; the (int) casts index the grid, so the object is expected
    /// to sit on integer x and y.
    /// </summary>
    public Vector3 pos;
    /// <summary>
    /// Taken from brd.player in Start, not from this object; only the push branches change its
    /// flags.
    /// </summary>
    private Animator anim;
    public bool v = false;
    /// <summary>
    /// Its pos gives the destination column, and its vl and vk flags are raised when a value is
    /// copied.
    /// </summary>
    public TeleportCunui tlpC;
    public Sw sw;
    public GameObject player;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        // Start fixes pos before the grid write, so the first Update already treats the block as
        // at rest.
        pos = transform.position;
        anim = brd.player.GetComponent<Animator>();
        // Every move writes 55 into the new cell and 0 into the old one, so exactly one cell
        // carries this block's mark.
        brd.array2D[(int)pos.x,(int)pos.y] = 55;
    }

    // Update is called once per frame
    void Update()
    {
        // Example: with the block at (3,2), 4 at (3,3), tlpC.pos (8,1) and 0 at (8,2), cell (8,2)
        // becomes 4 and tlpC.vl becomes true. The source 4 is left in place. The 0 test on the
        // destination stops the copy from repeating or overwriting.
        if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 4 & transform.position == pos & brd.array2D[(int)tlpC.pos.x, (int)tlpC.pos.y + 1] == 0)
        {
            tlpC.vl = true;
            brd.array2D[(int)tlpC.pos.x, (int)tlpC.pos.y + 1] = 4;
        }

        // Same rule as above for the value 5, raising vk instead of vl.
        if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 5 & transform.position == pos & brd.array2D[(int)tlpC.pos.x, (int)tlpC.pos.y + 1] == 0)
        {
            tlpC.vk = true;
            brd.array2D[(int)tlpC.pos.x, (int)tlpC.pos.y + 1] = 5;
        }

        // Grid moves start only once the transform has reached pos, so the block advances at most
        // one cell per glide.
        if (transform.position == pos)
        {
            // Falling overwrites whatever passable value was below with 55, so that value is lost
            // from the grid.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 92 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 94|brd.array2D[(int)pos.x, (int)pos.y - 1] == 96)
            {
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 55;
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                pos += Vector3.down;
            }
            else if (transform.position == pos & (brd.array2D[(int)pos.x, (int)pos.y - 1] == 7 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 82) & brd.array2D[(int)pos.x, (int)pos.y + 1] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y + 1] = 55;
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                pos += Vector3.up;
            }
        }
        


        // Pushing stops as soon as brd.almove is cleared, which the laser scripts do when they
        // show the lose menu.
        if(brd.almove == true)
        {
            // A push needs the block at rest, brd.fg, fgm and fgf all true, and the player exactly
            // at brd.pospl. This class only clears fgm, so a second push waits for fgm to be set
            // true again.
            if ((Input.GetKey("d") | sw.dir==6) & transform.position == pos & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl)
            {
                // Example: block at (4,2), 3 at (3,2), 0 at (5,2): afterwards (3,2)=0, (4,2)=3 and
                // (5,2)=55, so the 3 advances into the cell the block left.
                if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 92 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 94| brd.array2D[(int)pos.x + 1, (int)pos.y] == 96 | brd.array2D[(int)pos.x + 1, (int)pos.y] == 82))
                {
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 55;
                    brd.fgm = false;

                    // Only kr1 ends up true; every other listed flag is cleared so a single clip
                    // is selected.
                    anim.SetBool("kl1", false);
                    anim.SetBool("kl2", false);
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
                    // brd.n takes 6, the same value sw.dir uses for rightward. brd.pospl moves
                    // half a unit while the block moves a whole cell.
                    brd.n = 6;
                    brd.pospl += Vector3.right / 2;
                    pos += Vector3.right;
                                    
                }
            }
            // Mirror of the rightward push: the 3 must be on the right, the target is the left
            // cell, and kl1 and 4 are used.
            if ((Input.GetKey("a") | sw.dir == 4) & transform.position == pos & brd.fg & brd.fgm & brd.fgf & player.transform.position == brd.pospl)
            {
                if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 92 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 96 | brd.array2D[(int)pos.x - 1, (int)pos.y] == 82))
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 55;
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
                    brd.pospl += Vector3.left/2;
                    pos += Vector3.left;

                }
            }
        }
        // MoveTowards never overshoots and lands exactly on pos, which the equality checks above
        // rely on. For example, at brd.speed 4 and 60 frames per second, one cell takes 15 frames.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);

    }
}

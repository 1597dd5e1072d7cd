/*
 * Box on an Act1LevManager grid that can be pushed one cell at a time or destroyed through
 * array2D. Start writes 2 into its cell. Each Update first checks whether that cell has become 51;
 * if so it clears the cell and plays the destroy clip. Then, while brd.almove is set and the box
 * is still alive, it tests the four push directions against the keyboard and sw.dir. A push
 * rewrites three cells, resets the player's animator flags, moves the target pos one unit and
 * clears brd.fg on the shared manager; the last line of Update slides the transform toward pos.
 */
using UnityEngine;

public class Box : MonoBehaviour
{
    /// <summary>
    /// Grid target of the box. Its truncated x and y index array2D. It changes by a whole unit per
    /// push while the transform catches up over several frames.
    /// </summary>
    private Vector3 pos;
    public GameObject player;
    public Sw sw;
    /// <summary>
    /// anim is taken from brd.player, not from the player field, which is only used for the
    /// position test; animtr is this box's own Animator, used for the destroy clip.
    /// </summary>
    private Animator anim;
    private Animator animtr;
    public Act1LevManager brd;
    /// <summary>
    /// Set false once the destroy check fires, which stops all push handling and the slide.
    /// </summary>
    private bool jiv = true;
    /// <summary>
    /// Lets the destroy branch run only once.
    /// </summary>
    private bool ff = true;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position; 
        animtr = GetComponent<Animator>();
        anim = brd.player.GetComponent<Animator>();
        // Marks the starting cell with 2. The (int) cast truncates, so a box at x 3.0 writes to
        // column 3 but one at 2.99 writes to column 2.
        brd.array2D[(int)pos.x, (int)pos.y] = 2;
    }
    private void Update()
    {
        // A 51 in its own cell only counts while the box rests on its target. The cell is reset to
        // 0 at once, and the object is removed 0.5 s later so the clip can play.
        if (transform.position == pos && brd.array2D[(int)pos.x, (int)pos.y] == 51 && ff)
        {
            ff = false;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            jiv = false;
            animtr.Play("boxdestroy");
            Destroy(gameObject, 0.5f);
        }
        // When brd.almove is false the whole block is skipped, including MoveTowards, so a box in
        // mid-slide stops where it is until the flag turns true again.
        if (brd.almove && jiv)
        {
            // A push needs the box at rest, brd.fg, fgm and fgf all true, and the player exactly
            // at brd.pospl; key "d" and sw.dir 6 both start the rightward push. The branch moves
            // pos before the next tests run, so transform.position no longer equals pos and at
            // most one of the four pushes runs in a frame.
            if ((Input.GetKey("d") || sw.dir == 6) && transform.position == pos && brd.fg == true && brd.fgm == true && brd.fgf == true && player.transform.position == brd.pospl)
            {
                // The cell left of the box must hold 3 and the cell right of it 0, 92, 94, 96 or
                // 82; any other code blocks the push. These neighbour reads assume the box is at
                // least one cell from each edge of array2D.
                if (brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 && (brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 92 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 96 || brd.array2D[(int)pos.x + 1, (int)pos.y] == 82))
                {
                    // Shifts the row one step. With the box at (4,2), 3 at (3,2) and 0 at (5,2),
                    // the result is (3,2)=0, (4,2)=3 and (5,2)=2, and pos becomes (5,2). A
                    // destination code such as 92 is overwritten by 2.
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 2;
                    // Clearing brd.fg stops any further push that tests it until it is set true
                    // again.
                    brd.fg = false;
                    // Every animator flag is reset so that only right1 ends up true for this push.
                    anim.SetBool("kl1", false);
                    anim.SetBool("kl2", false);
                    anim.SetBool("kr1", false);
                    anim.SetBool("kr2", false);
                    anim.SetBool("panimright", false);
                    anim.SetBool("panimleft", false);
                    anim.SetBool("left1", false);
                    anim.SetBool("left2", false);
                    anim.SetBool("right1", true);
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
                    // Records the push direction with the same number sw.dir uses for it.
                    brd.n = 6;
                    // brd.pospl moves half a unit per push while the box target moves a whole
                    // unit.
                    brd.pospl = brd.pospl + Vector3.right / 2;
                    pos = pos + Vector3.right;
                }
            }
            // Mirror of the rightward push: "a" or sw.dir 4, with 3 required on the right and the
            // free cell on the left.
            if ((Input.GetKey("a") || sw.dir == 4) && transform.position == pos && brd.fg == true && brd.fgm == true && brd.fgf == true && player.transform.position == brd.pospl)
            {
                if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 && (brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 92 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 94 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 96 || brd.array2D[(int)pos.x - 1, (int)pos.y] == 82))
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 2;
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
                    brd.pospl = brd.pospl + Vector3.left / 2;
                    pos = pos + Vector3.left;
                }
            }
            // Upward push: "w" or sw.dir 8, with 3 below the box (y - 1) and a free cell above it
            // (y + 1).
            if ((Input.GetKey("w") || sw.dir == 8) && transform.position == pos && brd.fg == true && brd.fgm == true && brd.fgf == true && player.transform.position == brd.pospl)
            {
                if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 && (brd.array2D[(int)pos.x, (int)pos.y + 1] == 0 || brd.array2D[(int)pos.x, (int)pos.y + 1] == 92 || brd.array2D[(int)pos.x, (int)pos.y + 1] == 94 || brd.array2D[(int)pos.x, (int)pos.y + 1] == 96 || brd.array2D[(int)pos.x, (int)pos.y + 1] == 82))
                {
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x, (int)pos.y + 1] = 2;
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
                    // Alternates top1 and top2 by the parity of brd.k. With k at 3 the odd branch
                    // sets top1 and k becomes 4, so the next vertical push uses top2 or bot2. The
                    // counter is shared with the downward push, and a negative k gives a remainder
                    // of -1 and takes the else branch.
                    if(brd.k%2 == 1)
                    {
                        anim.SetBool("top1", true);
                        anim.SetBool("top2", false);

                    }
                    else
                    {
                        anim.SetBool("top1", false);
                        anim.SetBool("top2", true);

                    }
                    anim.SetBool("topn", false);
                    anim.SetBool("bot1", false);
                    anim.SetBool("bot2", false);
                    anim.SetBool("botn", false);
                    brd.n = 8;
                    brd.k =brd.k+1;
                    brd.pospl = brd.pospl + Vector3.up / 2;
                    pos = pos + Vector3.up;
                }
            }
            // Downward push: "s" or sw.dir 2, with 3 above the box and a free cell below it.
            if ((Input.GetKey("s") || sw.dir == 2) && transform.position == pos && brd.fg == true && brd.fgm == true && brd.fgf == true && player.transform.position == brd.pospl)
            {
                if (brd.array2D[(int)pos.x, (int)pos.y + 1] == 3 && (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 92 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 94 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 96 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 82))
                {
                    brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 2;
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
                    // Uses the same parity of brd.k as the upward push to choose bot1 or bot2,
                    // then advances the counter.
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
                    brd.k=brd.k+1;
                    brd.pospl = brd.pospl + Vector3.down / 2;
                    pos = pos + Vector3.down;
                }
            }
            // Moves at most Time.deltaTime * brd.speed per frame and never past pos. With speed 5
            // at 60 frames per second that is about 0.083 units, so one cell takes about 12
            // frames, during which no new push can start.
            transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        }
    }
}

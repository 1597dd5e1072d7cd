/*
 * Moves one stone on an Act1LevManager board: it falls, rolls off supports, rises when marked 44,
 * and is pushed sideways by the player. Every step writes the board codes first and then sets the
 * target pos, and MoveTowards carries the transform there over the following frames. Most steps
 * require transform.position == pos, so a new step starts only after the last one has arrived. A
 * roll or push is split into two half-cell steps tracked by nap and fk, and each half turns the
 * stone 45 degrees.
 */
using UnityEngine;

public class StoneObj : MonoBehaviour
{
    public Vector3 pos;
    private Animator anim;
    private AudioSource maudio;
    private float ka;
    private int nap;
    public bool vl;
    public GameObject player;
    public Sw sw;
    public Act1LevManager brd;
    public bool stonealmove = true;
    private float xa = 1;
    public bool fk = true;

    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 4;
        maudio = GetComponent<AudioSource>();
    }
    void Update()
    {
        // At rest with no half step pending: stop the rolling sound and clear the pending
        // direction.
        if(transform.position==pos& fk){
            maudio.Stop();
            nap = 0;
        }
         // When its own cell holds 44 and the cell above holds 82, the two codes swap and the
         // stone rises one cell, repeating while an 82 lies above.
         if(transform.position==pos& fk&brd.array2D[(int)pos.x, (int)pos.y] == 44&brd.array2D[(int)pos.x, (int)pos.y+1] == 82){
            brd.array2D[(int)pos.x, (int)pos.y+1] = 44;
            brd.array2D[(int)pos.x, (int)pos.y] = 82;
            pos += Vector3.up;
        }
        // Falls one cell when the cell below holds 0 or 110. The cell it leaves becomes 0.
        if (transform.position == pos & fk
         && (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0||brd.array2D[(int)pos.x, (int)pos.y - 1] == 110))
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
        }
        else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 || brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & transform.position == pos & fk)
        {
            if (brd.array2D[(int)pos.x + 1, (int)pos.y-1] == 0&brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                nap = 6;
                // ka counts half quarter-turns. From 0, a roll right gives -0.5 (xa -45) here and
                // -1 (xa -90) after the second half, so each cell rolled turns the stone 90
                // degrees.
                ka -= 0.5f;
                xa = 90f * ka;
                pos += Vector3.right/2f;

            }
            else if (brd.array2D[(int)pos.x - 1, (int)pos.y-1] == 0&brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                nap = 4;
                ka += 0.5f;
                xa = 90f * ka;
                pos += Vector3.left/2f;

            }
        }

        if (brd.almove)
        {
            // A right push needs stone and player at rest, fg, fgf and fgm set, the 3 that marks
            // the pusher's cell on the left and a 0 on the right. The 3 moves into the stone's
            // cell and the 4 into the next cell, so both codes shift one cell at once.
            if ((Input.GetKey("d")||sw.dir == 6) & transform.position == pos & brd.fg & brd.fgf & brd.fgm & player.transform.position == brd.pospl & fk
            && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 && brd.array2D[(int)pos.x+1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                // While fgm stays false, every push condition in this script fails.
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
                // brd.pospl and pos each advance half a cell now. The nap == 6 block below adds
                // the stone's second half once it arrives.
                brd.pospl += Vector3.right/2f;
                nap = 6;
                ka -= 0.5f;
                xa = 90f * ka;
                pos += Vector3.right/2f;
            }
            
            // Pushing left also accepts an 82 target cell, and there marks the stone 44 instead of 4.
            if ((Input.GetKey("a")||sw.dir == 4) & transform.position == pos & brd.fg & brd.fgf & brd.fgm & player.transform.position == brd.pospl & fk
            && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 && (brd.array2D[(int)pos.x-1, (int)pos.y]==0||brd.array2D[(int)pos.x-1, (int)pos.y]==82))
            {
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                // The target is read before it is overwritten, so an 82 target becomes 44, which
                // the rise rule above then acts on.
                brd.array2D[(int)pos.x - 1, (int)pos.y] = brd.array2D[(int)pos.x - 1, (int)pos.y] == 82 ? 44 : 4;
                fk = false;
                maudio.Play();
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
                nap = 4;
                ka += 0.5f;
                xa = 90f * ka;
                pos += Vector3.left/2f;
            }
        }
        // Second half step of a roll or push: once the stone reaches the midpoint, finish the cell
        // in the same direction and set fk again.
        if(!fk & nap == 4 & transform.position == pos){
            ka += 0.5f;
            xa = 90f * ka;
            pos += Vector3.left/2f;
            nap = 0;
            fk = true;
        }
        if(!fk & nap == 6 & transform.position == pos){
             ka -= 0.5f;
            xa = 90f * ka;
            pos += Vector3.right/2f;
            nap = 0;
            fk = true;
        }
        // brd.speed is in world units per second, so a half-cell step takes 0.5 / speed seconds.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        transform.eulerAngles = new Vector3(0, 0, xa);
    }
}

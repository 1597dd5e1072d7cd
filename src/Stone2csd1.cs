/*
 * Controls one stone on brd.array2D with two-part moves: each push or roll updates the grid for a
 * full cell, then moves the sprite half a unit twice, turning 45 degrees per half. fk is false
 * while a second half is pending, and nap stores its direction, 4 for left or 6 for right, the
 * same values written to brd.n. Each Update handles gravity first (a fall into 0 or 110, a roll
 * off 10 or 4, removal on 55), then player pushes, then the pending half. Every check needs
 * transform.position == pos, so no new move starts mid-glide.
 */
using UnityEngine;

public class Stone2csd1 : MonoBehaviour {

    private Vector3 pos;
    private Animator anim;
    private AudioSource maudio;
    /// <summary>
    /// ka steps by 0.5; xa is 90 times ka.
    /// </summary>
    private float ka;
    public bool stonealmove = true;
    public bool jiv = true;
    public GameObject player;
    public Sw sw;
    public Level2Manager brd;
    private float xa = 1;
    private bool fk = true;
    private int nap;

    void Start () {

        pos = transform.position;
        // The Animator is taken from the player, not the stone, because the pushes drive the
        // player's animation bools.
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 4;
        maudio = GetComponent<AudioSource>();
    }
    
    void Update () {
        // At rest with nothing pending, the roll sound stops. A sound started for a roll therefore
        // continues through its second half.
        if (transform.position == pos & fk)
        {
            maudio.Stop();
            nap = 0;
        }
        // A 110 below counts as open like 0. The fall overwrites it with 4 and moves a full unit
        // in one step.
        if (transform.position == pos & fk & (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 110))
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
        }
        else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & transform.position == pos &fk)
        {
            // The right side is tried first, needing the side cell and the cell below it both 0.
            // Left is tried only when right is blocked.
            if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                // nap 6 queues the second half. Example from x 5: cell 6 becomes 4, pos.x becomes
                // 5.5 and xa becomes -45.
                nap = 6;
                ka -= 0.5f;
                xa = 90 * ka;
                pos += Vector3.right/2;
            }
            else if (brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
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
        else if (transform.position == pos &fk &brd.array2D[(int)pos.x, (int)pos.y - 1] == 55)
        {
            // After Destroy, the object remains until the frame ends, so jiv is set to false to
            // stop the push block from running.
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            jiv = false;
            Destroy(gameObject);
        }

        if (brd.almove & jiv)
        {
            // The && skips the grid lookups unless the stone is at rest, fk is true, brd.fg and
            // brd.fgf are set, and the player is at brd.pospl.
            if ((Input.GetKey("d") | sw.dir == 6) & transform.position == pos & brd.fg & brd.fgf & player.transform.position == brd.pospl &fk && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                brd.fgm = false;
                anim.SetBool("kl1", false);
                anim.SetBool("kl2", false);
                // kr1 is the only bool set true for a right push; the rest of the listed bools are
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
                // brd.pospl moves half a unit, the same as the stone's first half move.
                brd.pospl += Vector3.right / 2;
                nap = 6;
                ka -= 0.5f;
                xa = 90 * ka;
                pos += Vector3.right/2;
            }
            // The left push mirrors the right one: the 3 must be on the right, kl1 is set, and
            // nap, brd.n, ka and pos take the left values.
            if ((Input.GetKey("a") | sw.dir == 4) & transform.position == pos & brd.fg & brd.fgf & player.transform.position == brd.pospl &fk && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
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

        // The second half runs once the first has arrived. Moving left from x 5, the stone reaches
        // 4.5 with xa 45, and here it gets pos.x 4, ka 1, xa 90 and fk true.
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
        // brd.speed is read every frame, so a change on the manager applies to a move already
        // under way.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        transform.eulerAngles = new Vector3(0, 0, xa);
    }
}

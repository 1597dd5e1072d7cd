/*
 * Drives one stone on brd.array2D in half-cell steps: each push or roll is two half moves, so the
 * stone shows mid-turn and plays its AudioSource while rolling. fk is true when no second half is
 * pending, and nap records the pending direction, 4 for left and 6 for right, the same values
 * written to brd.n. Update runs gravity first (a fall into 0 or 17, a roll off 10 or 4, removal on
 * 55), then pushes, then completes a pending half once the first half has arrived. The grid is
 * updated for the full cell when a move begins.
 */
using UnityEngine;

public class Stone1 : MonoBehaviour {

    private Vector3 pos;
    private Animator anim;
    private AudioSource maudio;
    /// <summary>
    /// ka changes in steps of 0.5, so each half move turns the stone by 45 degrees.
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

    void Start () {

        pos = transform.position;
        // The player's Animator is fetched once here; the push branches set its bools.
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 4;
        maudio = GetComponent<AudioSource>();
    }
    
    void Update () {
        // The sound stops whenever the stone rests with no half step pending, so a roll sound
        // lasts through both halves.
        if (transform.position == pos & fk)
        {
            maudio.Stop();
            nap = 0;
        }
        // A fall writes 4 into the 0 or 17 below and clears the old cell. It moves a full unit at
        // once rather than in two halves.
        if (transform.position == pos & fk & (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 17))
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
        }

        else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & transform.position == pos & fk)
        {
            // The grid moves the 4 a whole cell right, but pos moves only half a unit; nap 6
            // schedules the other half. Example from x 5: cell 6 becomes 4, pos.x becomes 5.5 and
            // xa becomes -45.
            if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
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
        else if (transform.position == pos & fk & brd.array2D[(int)pos.x, (int)pos.y - 1] == 55)
        {
            // Setting jiv to false keeps the push block below from running for the rest of this
            // frame, since Unity removes a destroyed object only after Update.
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            jiv = false;
            Destroy(gameObject);
        }

        if (brd.almove & jiv)
        {
            // The && skips the grid lookups when the stone is moving, fk is false, or the player
            // is not at brd.pospl.
            if ((Input.GetKey("d") | sw.dir == 6) & transform.position == pos & brd.fg & brd.fgf & player.transform.position == brd.pospl & fk && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                fk = false;
                maudio.Play();
                brd.fgm = false;
                // kr1 is the only bool set true on a right push; every other listed bool is
                // cleared.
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

                brd.n = 6;
                // The player's target advances half a unit, matching the stone's first half move.
                brd.pospl += Vector3.right / 2;
                nap = 6;
                ka -= 0.5f;
                xa = 90 * ka;
                pos += Vector3.right/2;
            }
            // The left push mirrors the right one: the 3 must sit on the right, kl1 is set, and
            // nap, brd.n, ka and pos take the left values.
            if ((Input.GetKey("a") | sw.dir == 4) & transform.position == pos & brd.fg & brd.fgf & player.transform.position == brd.pospl & fk && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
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

        // The second half finishes a left move once the first half has arrived. Example from x 5:
        // the first half reached 4.5 with xa 45, and now pos.x becomes 4, ka becomes 1, xa becomes
        // 90 and fk becomes true again.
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
        // brd.speed comes from the manager, so every stone reading the same manager moves at one
        // rate.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        transform.eulerAngles = new Vector3(0, 0, xa);
    }
}

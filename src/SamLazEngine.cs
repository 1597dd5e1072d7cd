/*
 * A pushable emitter coded 91 on brd.array2D. On each frame it rests on pos, it fills the straight
 * run of empty cells below it with prefly4 instances, and it spawns one more under each cell of a
 * 92 run below that has an empty cell beneath. While brd.almove holds, the player can push it one
 * cell sideways, which swaps grid codes, clears brd.fgm and shifts brd.pospl.
 */
using UnityEngine;

public class SamLazEngine : MonoBehaviour
{
    public Vector3 pos;
    private Animator anim;
    public GameObject prefly4;
    private int nap;
    public bool stonealmove = true;
    private bool fk = true;
    public int ko = 1;
    public int po = 1;
    public bool vl = false;
    public GameObject player;
    public Sw sw;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x, (int)pos.y] = 91;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position == pos)
        {
            // ko walks downward from the cell below: with [x, y-1] and [x, y-2] empty and [x, y-3]
            // occupied, instances appear at y-1 and y-2, and the loop stops with ko = -3.
            ko = -1;
            while (brd.array2D[(int)pos.x, (int)pos.y + ko] == 0)
            {
                Instantiate(prefly4, new Vector3((int)pos.x, (int)pos.y + ko, -1), Quaternion.identity);
                ko--;
            }

            // Example: with y-1 and y-2 coded 92 and y-3 empty, only y-3 gets an instance; the
            // loop ends at the first code other than 92.
            po = -1;
            while(brd.array2D[(int)pos.x, (int)pos.y + po] == 92)
            {
                if (brd.array2D[(int)pos.x, (int)pos.y + po - 1] == 0)
                {
                    Instantiate(prefly4, new Vector3((int)pos.x, (int)pos.y + po - 1, -1), Quaternion.identity);
                }
                po--;
            }
        }

        if(brd.almove == true) {
            // A rightward push needs the player (3) in the left cell, an empty right cell, the
            // emitter at rest, the player on brd.pospl and all three board flags; & binds tighter
            // than &&, so every term joins one conjunction.
            if ((Input.GetKey("d")|sw.dir==6) & transform.position == pos & brd.fg & brd.fgf & brd.fgm & player.transform.position == brd.pospl &&  // если рядом с игроком Ђтолканей
                                        brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                // The player's old cell empties, the player takes the emitter's cell and 91 moves
                // one cell right; for example, from x = 5 the cells 4, 5 and 6 become 0, 3 and 91.
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 91;
                fk = false;
                // Clearing brd.fgm makes any check that requires it fail until it is set true
                // again, so the push cannot repeat on the next frame.
                brd.fgm = false;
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
                brd.pospl += Vector3.right / 2f;
                nap = 6;
                pos += Vector3.right;
            }
             // This mirrors the rightward push: the player is on the right and the empty cell on
             // the left, with the kl1 animation and brd.n = 4.
             if ((Input.GetKey("a")|sw.dir==4) & transform.position == pos & brd.fg & brd.fgf & brd.fgm &  player.transform.position == brd.pospl &&  // если рядом с игроком Ђтолканей
                brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
        {
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x -1, (int)pos.y] = 91; 
            fk = false;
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
            brd.pospl += Vector3.left / 2f;
            nap = 4;
            pos += Vector3.left;
        }
        }



        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);  // ход камню
    }
}

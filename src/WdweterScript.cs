/*
 * Moves a piece over the Act1LevManager board and keeps 7 in the cell it holds. It falls while the
 * cell below holds 0 or 110, slides aside off cells holding 10 or 4, can be pushed one cell by
 * input, and spawns prefwetr into an empty cell above. pos jumps a whole cell at once while the
 * transform eases after it, so most checks wait until the two match, which stops a new step
 * starting mid-move.
 */
using UnityEngine;

public class WdweterScript : MonoBehaviour {
    public Vector3 pos;
    private Animator anim;
    public GameObject prefwetr;
    private int nap;
    public bool vl;
    public GameObject player;
    public Sw sw;
    public GameObject[] arrayWetra; 
    public Act1LevManager brd;
    public bool stonealmove=true;
    private bool fk=true;
    public int ko=1;
    public int po = 1;

	void Start () {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        brd.array2D[(int)pos.x,(int)pos.y] = 7;
    }
	
    
	void Update () {

        if (transform.position == pos) {
            // Spawning repeats on every settled frame while the cell above still holds 0.
            if (brd.array2D[(int)pos.x,(int)pos.y+1]==0)
            {
                Instantiate(prefwetr, new Vector3((int)pos.x, (int)pos.y + 1, -1), Quaternion.identity);
            }

            // Falling updates the board values first; the transform follows over later frames
            // through MoveTowards at the end of Update.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 110)
            {
                brd.array2D[(int)pos.x, (int)pos.y - 1] = 7;
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                pos = pos + Vector3.down;
            }
            // The transform.position == pos test skips the slide in any frame where a fall just
            // moved pos, so falling takes precedence over sliding.
            if (( brd.array2D[(int)pos.x, (int)pos.y - 1] == 10| brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & transform.position == pos)
            {
               
              
                // Right is tried before left, and the side cell and the cell below it must both be
                // 0. For example, at (5,3) over a 10 the piece goes to (6,3) if (6,2) and (6,3)
                // are 0; otherwise it goes to (4,3) under the same test.
                if (brd.array2D[(int)pos.x + 1, (int)pos.y-1] == 0 & brd.array2D[(int)pos.x+1, (int)pos.y]== 0)
                {
                    brd.array2D[(int)pos.x, (int)pos.y] =0;
                    brd.array2D[(int)pos.x + 1, (int)pos.y]=7;
                    fk = false;
                    nap = 6;
                    pos = pos + Vector3.right;
                } else if (brd.array2D[(int)pos.x - 1, (int)pos.y-1] == 0 & brd.array2D[(int)pos.x - 1, (int)pos.y]== 0)
                {
                    brd.array2D[(int)pos.x, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 7;
                    fk = false;
                    nap = 4;
                    pos = pos + Vector3.left;
                }
            }
           
            
        }

      

        // A push starts only while brd.almove, fg, fgf and fgm are all true and the player stands
        // at brd.pospl. Clearing brd.fgm on a push blocks another push until fgm is set true
        // again.
        if (brd.almove ) {
            // A right push needs the d key or sw.dir 6, a 3 to the left and a 0 to the right; the
            // three cells then become 0, 3 and 7 from left to right.
            if ((Input.GetKey("d")|sw.dir==6) & transform.position == pos & brd.fg & brd.fgf & brd.fgm & player.transform.position==brd.pospl && brd.array2D[(int)pos.x-1,(int)pos.y]== 3  & brd.array2D[(int)pos.x+1,(int)pos.y]== 0) {
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 7;
                fk = false;
                
                brd.fgm = false;
                // Every other animator flag is cleared, so kr1 is the only one set.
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
                // pospl moves half a cell while pos moves a full cell; for example, a pospl x of 4
                // becomes 4.5.
                brd.pospl = brd.pospl + Vector3.right/2;
                nap = 6;

                pos = pos + Vector3.right;
            }

            // Mirrors the right push, using the a key or sw.dir 4, a 3 on the right, and kl1 as
            // the flag that is set.
            if ((Input.GetKey("a")|sw.dir==4) & transform.position == pos & brd.fg & brd.fgf & brd.fgm & player.transform.position==brd.pospl && brd.array2D[(int)pos.x+1,(int)pos.y]== 3  & brd.array2D[(int)pos.x-1,(int)pos.y]== 0) {
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 7;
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
                brd.pospl = brd.pospl + Vector3.left/2;
                nap = 4;
                pos = pos + Vector3.left;
            }
           
            
        }
        

        // Moves at most Time.deltaTime * brd.speed per frame and stops exactly on pos, which makes
        // the equality checks true again. At speed 4 and 60 fps, one cell takes 15 frames.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
    }
}

/*
 * A two-cell laser block: its own cell is marked 4, and the cell above is 6 when r is true or 8
 * otherwise. At rest it falls through cells holding 0, 94 or 96, carrying the upper value down
 * with it. Resting on 10, 4 or 5, it slides a cell right if the whole column there is empty, else
 * left. A player push with d or a, or sw.dir 6 or 4, moves it and sets the upper value to 8 or 6.
 * After each step, an 8 spawns prflBLb into an empty upper-left cell and a 6 spawns prflBPR
 * upper-right; a 3 there shows the lose menu and clears brd.almove.
 */
using UnityEngine;

public class WDLaz : MonoBehaviour
{
    private Vector3 pos;
    private Animator anim;
    public bool stonealmove = true;
    /// <summary>
    /// Read only in Start to choose 6 or 8; pushes later set it false with 8 and true with 6, so it
    /// keeps matching the upper cell.
    /// </summary>
    public bool r = true;
    float xa = 1;
    private AudioSource maudio;
    
    private bool fk = true;
    /// <summary>
    /// Prefabs spawned at the upper-left and upper-right neighbours of this block.
    /// </summary>
    public GameObject prflBLb, prflBPR;
    
    float ka;
    /// <summary>
    /// Both are activated together whenever a 3 stands where a laser would be spawned.
    /// </summary>
    public GameObject loseMenuUI, LazXolUI;

    /// <summary>
    /// Set to 6 for rightward and 4 for leftward moves; nothing in this class reads it back.
    /// </summary>
    private int nap;
    private int k;
    /// <summary>
    /// Supplies the Animator driven by pushes, and its position must equal brd.pospl before a push
    /// is accepted.
    /// </summary>
    public GameObject player;
    public  Sw sw;
    public Act1LevManager brd;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        anim = player.GetComponent<Animator>();
        // The object owns two grid cells from the start, its own and the one above it.
        brd.array2D[(int)pos.x, (int)pos.y] = 4;
        if (r)
        {
            brd.array2D[(int)pos.x, (int)pos.y+1] = 6;
        }
        else
        {
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 8;
        }
        maudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (transform.position == pos)
        {
            // Example: block at (5,4) with 8 at (5,5) and 0 at (5,3). Cells become (5,5)=0,
            // (5,4)=8 and (5,3)=4, and pos moves to (5,3).
            if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 96 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 94))
            {
                if (brd.array2D[(int)pos.x, (int)pos.y + 1]==8)
                {
                    brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 8;
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
                }
                else if(brd.array2D[(int)pos.x, (int)pos.y + 1]==6)
                {
                    brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 6;
                    brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
                }

                pos += Vector3.down;
                // k counts the cells fallen; nothing reads it.
                k++;
            }
            
            
            // This test reads pos after any fall above, so a block that has just stepped down can
            // also slide in the same frame, before its transform arrives.
            if (brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 4|brd.array2D[(int)pos.x, (int)pos.y - 1] == 5  ){
                
                k = 0;
                
                // The right side is tested first, so the block goes right whenever both sides are
                // free. Each side needs the three cells beside it, from one below to one above, to
                // hold 0.
                if (brd.array2D[(int)pos.x+1, (int)pos.y -1]==0&brd.array2D[(int)pos.x+1, (int)pos.y]==0&brd.array2D[(int)pos.x+1, (int)pos.y + 1]==0)
                {
                    
                    
                    // The upper value follows the block diagonally, and both old cells are cleared
                    // to 0.
                    if (brd.array2D[(int)pos.x, (int)pos.y + 1]==8)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x + 1 , (int)pos.y + 1 ] = 8;
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                        
                        
                        
                    }
                    else if(brd.array2D[(int)pos.x, (int)pos.y + 1]==6)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x + 1, (int)pos.y + 1] = 6;
                        brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                        
                        
                        
                    }
                    
                    // The slide sound plays once per one-cell slide.
                    maudio.Play();
                    nap = 6;
                    pos += Vector3.right;
                
                }
                else if (brd.array2D[(int)pos.x-1, (int)pos.y -1]==0&brd.array2D[(int)pos.x-1, (int)pos.y]==0&brd.array2D[(int)pos.x-1, (int)pos.y + 1]==0)
                {
                    
                    
                    // Left slide, mirror of the right: the same upper value moves one column left.
                    if (brd.array2D[(int)pos.x, (int)pos.y + 1]==8)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x - 1 , (int)pos.y + 1 ] = 8;
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                        
                        
                        
                    }
                    else if(brd.array2D[(int)pos.x, (int)pos.y + 1]==6)
                    {
                        brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                        brd.array2D[(int)pos.x, (int)pos.y] = 0;
                        brd.array2D[(int)pos.x - 1, (int)pos.y + 1] = 6;
                        brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                        
                        
                        
                    }
                    maudio.Play();
                    nap = 4;
                    pos += Vector3.left;
                }
                
            }
            
        }



        

        // Pushes depend on brd.almove, which this class clears on a loss, so movement stops for
        // every script that checks it.
        if (brd.almove == true)
        {
            if ((Input.GetKey("d")|sw.dir==6) & transform.position == pos & brd.fg & brd.fgf&brd.fgm& player.transform.position==brd.pospl)
            {
                // Example: block (5,2), 3 at (4,2), 0 at (6,2) and 0 or 96 at (6,3). Afterwards
                // (4,2)=0, (5,2)=3, (5,3)=0, (6,2)=4 and (6,3)=8, so a rightward push always
                // leaves an 8 above the block.
                if (brd.array2D[(int)pos.x-1, (int)pos.y] == 3 & brd.array2D[(int)pos.x+1, (int)pos.y] == 0 & (brd.array2D[(int)pos.x+1, (int)pos.y+1] == 0 | brd.array2D[(int)pos.x+1, (int)pos.y+1] == 96))
                {
                    brd.array2D[(int)pos.x-1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y+1] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x+1, (int)pos.y+1] = 8;
                    brd.array2D[(int)pos.x+1, (int)pos.y] = 4;
                    r = false;

                    maudio.Play();

                    brd.fgm = false;

                    // Only kr1 ends up true, selecting one push clip on the player.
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
                    // brd.n and nap both take 6 for right. brd.pospl advances half a unit while
                    // the block moves a whole cell.
                    brd.n = 6;
                    brd.pospl += Vector3.right / 2;
                    nap = 6;
                    pos += Vector3.right;

                }
            }
            if ((Input.GetKey("a")|sw.dir==4) & transform.position == pos & brd.fg & brd.fgf&brd.fgm& player.transform.position==brd.pospl)
            {
                // Mirror of the right push: the upper-left cell must be 0 or 94, and the upper
                // value becomes 6 with r true.
                if (brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 & (brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 0 | brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 94))
                {
                    brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
                    brd.array2D[(int)pos.x, (int)pos.y] = 3;
                    brd.array2D[(int)pos.x - 1, (int)pos.y + 1] = 6;
                    brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                    r = true;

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
                    brd.pospl += Vector3.left /2;
                    nap = 4;
                    pos += Vector3.left;

                }

            }
        }

        

        // These checks run every frame the block is at rest, so a newly freed neighbour cell is
        // refilled on the next frame.
        if (transform.position == pos)
        {
            // An 8 above spawns to the upper-left. The spawned object's Start writes its own code
            // there, which stops this from repeating once that has run.
            if (brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 0 & brd.array2D[(int)pos.x, (int)pos.y+1] == 8)
            {
                Instantiate(prflBLb, new Vector3((int)pos.x - 1, (int)pos.y + 1, -1 ), Quaternion.identity);
                
            }
            else if (brd.array2D[(int)pos.x - 1, (int)pos.y + 1] == 3 & brd.array2D[(int)pos.x, (int)pos.y+1] == 8)
            {

                // Showing both panels and clearing brd.almove ends pushing. Nothing here hides the
                // panels again.
                loseMenuUI.SetActive(true);
                LazXolUI.SetActive(true);
                brd.almove = false;
                Debug.Log("Tbl YMEP");
            }

            // Same checks for a 6, using the upper-right cell and prflBPR.
            if (brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 0 & brd.array2D[(int)pos.x, (int)pos.y+1] == 6)
            {
                Instantiate(prflBPR, new Vector3((int)pos.x + 1, (int)pos.y + 1, -1 ), Quaternion.identity);
                
            }

            else if (brd.array2D[(int)pos.x + 1, (int)pos.y + 1] == 3 & brd.array2D[(int)pos.x, (int)pos.y+1] == 6)
            {

                loseMenuUI.SetActive(true);
                LazXolUI.SetActive(true);
                brd.almove = false;
                Debug.Log("Tbl YMEP");
            }
            







        }

        // MoveTowards lands exactly on pos, which the equality checks in this method depend on.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * brd.speed);
        
    }
}

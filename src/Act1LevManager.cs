/*
 * Builds a grid level from a comma-separated text resource named after the active scene, then
 * moves the player across that grid one cell at a time while the camera follows. Awake fills
 * array2D with cell codes and spawns wall and background tiles. Update reads the keyboard or
 * sw.dir, checks the code of the target cell, rewrites array2D, and sends the player there in two
 * half-cell moves, each with its own animator bools. LateUpdate steers the camera toward a clamped
 * copy of the move target. pospl is the shared target: a new step starts only when the player has
 * reached it and fg, fgf and fgm are all true.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Act1LevManager : MonoBehaviour
{
     
    /// <summary>
    /// Taken from player in Awake; every pose, moving or idle, is chosen by setting this animator's
    /// bools.
    /// </summary>
    Animator anim;
    /// <summary>
    /// Grid target of the player. It moves in half-cell increments, so between the two halves of a
    /// step one coordinate ends in .5; the player is at rest only when its transform equals this
    /// value.
    /// </summary>
    public Vector3 pospl;
    public Vector3 poscamera;
    /// <summary>
    /// Must hold six sprites, since each '9' wall picks an index with Random.Range(0, 6), whose int
    /// upper bound is exclusive, giving 0 to 5.
    /// </summary>
    public Sprite[] wallar = new Sprite[6];
    /// <summary>
    /// Its dir field is a second input source beside the keys: 6 right, 4 left, 8 up, 2 down, and
    /// only 0 lets the idle pose be set.
    /// </summary>
    public Sw sw;
    /// <summary>
    /// While GameIsPaused is true no new step starts, but a step already under way still finishes.
    /// </summary>
    public PauseScript pscrpt;
    public Camera mcamera;
    public GameObject edgewall;
    public GameObject backgr;
    public GameObject wall;
    public GameObject player;
    public SpriteRenderer spr;
    /// <summary>
    /// Starts false and is not set in this class, so no step begins until something else sets it
    /// true.
    /// </summary>
    public bool almove = false;
    public int coinAmount = 0;
    public int vsegoCoint = 0;
    public int fiolCoinAmount = 0;
    public int vsegoFiolCoint = 0;
    public int serebrKey = 0;
    public int goldKey = 0;

    /// <summary>
    /// Cleared by a horizontal step whose target has a blocking cell below it; that step's second
    /// half plays rz2 or lz2 and sets it back.
    /// </summary>
    public bool fgf = true;
    /// <summary>
    /// Third gate on starting a step, paired with the kl2 and kr2 second-half poses.
    /// </summary>
    public bool fgm = true;
    /// <summary>
    /// Cleared by every vertical step and by horizontal steps over an open cell; the matching
    /// second half sets it back.
    /// </summary>
    public bool fg = true;
    /// <summary>
    /// Units per second for both the player and the camera; at 1, each half-cell takes 0.5 s and a
    /// full cell 1 s.
    /// </summary>
    public float speed = 1f;
    /// <summary>
    /// Cell codes indexed [x, y], where x is the line of the level text and y the field within it;
    /// any index outside 0 to 50 throws. 3 marks the player's cell and 0 an empty one.
    /// </summary>
    public int[,] array2D = new int[51, 51];

    /// <summary>
    /// Direction of the last step in sw.dir codes (4, 6, 8, 2); it picks which second-half block
    /// runs and which idle facing is shown.
    /// </summary>
    public int n = 0;
    /// <summary>
    /// Counts vertical steps; its parity alternates top1/top2 and bot1/bot2.
    /// </summary>
    public int k = 0;
    public int temp = 0;

    string symb;
    /// <summary>
    /// Parsing scratch, used only inside Awake.
    /// </summary>
    string[] fields;
    
    /// <summary>
    /// Runs before Start, so array2D and the player and camera positions are ready before any
    /// Update. Each text line becomes one x index and each comma-separated field one y index.
    /// Fields are compared as exact strings, so a field carrying extra characters, such as a
    /// trailing carriage return, matches no case, leaves its cell at the default 0 and spawns
    /// nothing.
    /// </summary>
    private void Awake()
    {
        anim = player.GetComponent<Animator>();
        pospl = player.transform.position;
        poscamera = mcamera.transform.position;
        // A TextAsset named exactly like the active scene must exist in a Resources folder, or
        // textAsset is null and the Split call throws.
        TextAsset textAsset = Resources.Load(SceneManager.GetActiveScene().name) as TextAsset;
        string[] records = textAsset.text.Split('\n');
        for (int x = 0; x < records.Length; x++)
        {
            fields = records[x].Split(',');
            for (int y = 0; y < fields.Length; y++)
            {
                symb = fields[y];
                // A '1' spawns an edge wall at z -1, nearer the camera than the z 0 background
                // tiles.
                if (symb == "1")
                {
                    array2D[x, y] = 1;
                    Instantiate(edgewall, new Vector3(x, y, -1), Quaternion.identity);
                }
                else if (symb == "9")
                {
                    array2D[x, y] = 9;
                    // The sprite is set on the prefab before Instantiate, so the new clone carries
                    // the randomly chosen sprite.
                    wall.GetComponent<SpriteRenderer>().sprite = wallar[UnityEngine.Random.Range(0, 6)];
                    Instantiate(wall, new Vector3(x, y, -1), Quaternion.identity);
                }
                else if (symb == "3")
                {
                    // A '3' is the start cell. The player snaps there at z -2, in front of walls
                    // and background, and the camera starts at x 9, the same left limit LateUpdate
                    // uses.
                    pospl.x = x;
                    pospl.y = y;
                    pospl.z = -2;
                    player.transform.position = pospl;
                    poscamera.x = 9;
                    poscamera.y = y;
                    poscamera.z = -12;
                    mcamera.transform.position = poscamera;
                    Instantiate(backgr, new Vector3(x, y, 0), Quaternion.identity);
                    array2D[x, y] = 3;
                }
                else if (symb == "0")
                {
                    // Only '0' and '3' cells get a background tile.
                    array2D[x, y] = 0;
                    Instantiate(backgr, new Vector3(x, y, 0), Quaternion.identity);
                }
                else if (symb == "7")
                {
                    // Codes '7', '8' and '6' are only stored; nothing is spawned for them here.
                    array2D[x, y] = 7;
                }
                else if (symb == "8")
                {
                    array2D[x, y] = 8;
                }
                else if (symb == "6")
                {
                    array2D[x, y] = 6;
                }
            }
        }
    }

    void Start()
    {
        
    }
    /// <summary>
    /// Each frame this sets the idle pose, may start a step, may run the second half of a step,
    /// then moves the player toward pospl. Example: at (5,3) with d held, (6,3) = 0 and (6,2) = 1,
    /// so fgf is cleared, rz1 is set, [5,3] becomes 0 and [6,3] becomes 3, and pospl becomes
    /// (5.5,3). On arrival the n == 6 fgf block sets rz2 and moves pospl to (6,3).
    /// </summary>
    void Update()
    {
        // Idle pose: only when sw.dir is 0, the player is at rest, and the cell below is not one
        // of 0, 96, 92, 94, 82, the codes the step checks treat as open below. All motion bools
        // are cleared and the facing follows n; after a vertical step n is 8 or 2, so neither
        // facing bool is set here.
        if(sw.dir == 0 & player.transform.position == pospl && array2D[(int)pospl.x, (int)pospl.y - 1] != 0 && array2D[(int)pospl.x, (int)pospl.y - 1] != 96 && array2D[(int)pospl.x, (int)pospl.y - 1] != 92 && array2D[(int)pospl.x, (int)pospl.y - 1] != 94 && array2D[(int)pospl.x, (int)pospl.y - 1] != 82)
        {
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
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", false);
            anim.SetBool("kr1", false);
            anim.SetBool("kr2", false);
            if (n == 4)
            {
                anim.SetBool("panimright", false);
                anim.SetBool("panimleft", true);
            }
            else if (n == 6)
            {
                anim.SetBool("panimright", true);
                anim.SetBool("panimleft", false);
            }
        }
        // The checks run right, left, up, down in that order. The first one that moves pospl
        // leaves the player off pospl, so other keys held in the same frame start nothing.
        if (almove & !pscrpt.GameIsPaused) 
        {
            // A step starts only when the player stands on pospl and no half-step is pending, that
            // is fg, fgf and fgm are all true.
            if ((Input.GetKey("d")|sw.dir == 6) & player.transform.position == pospl && fg & fgf & fgm)
            {
                // Codes 0, 10, 81, 16, 17, 66, 92, 94, 96 and 82 can be entered; any other code
                // blocks the move and nothing changes.
                if (array2D[(int)pospl.x + 1, (int)pospl.y] == 0 || array2D[(int)pospl.x + 1, (int)pospl.y] == 10 || array2D[(int)pospl.x + 1, (int)pospl.y] == 81 || array2D[(int)pospl.x + 1, (int)pospl.y] == 16 || array2D[(int)pospl.x + 1, (int)pospl.y] == 17 || array2D[(int)pospl.x + 1, (int)pospl.y] == 66 || array2D[(int)pospl.x + 1, (int)pospl.y] == 92 || array2D[(int)pospl.x + 1, (int)pospl.y] == 94 || array2D[(int)pospl.x + 1, (int)pospl.y] == 96 || array2D[(int)pospl.x + 1, (int)pospl.y] == 82)
                {
                    anim.SetBool("kl1", false);
                    anim.SetBool("kl2", false);
                    anim.SetBool("kr1", false);
                    anim.SetBool("kr2", false);
                    anim.SetBool("panimright", false);
                    anim.SetBool("panimleft", false);
                    anim.SetBool("left1", false);
                    anim.SetBool("left2", false);                  
                    anim.SetBool("right2", false);
                    anim.SetBool("rz2", false);
                    anim.SetBool("lz1", false);
                    anim.SetBool("lz2", false);
                    anim.SetBool("top1", false);
                    anim.SetBool("top2", false);
                    anim.SetBool("topn", false);
                    anim.SetBool("bot1", false);
                    anim.SetBool("bot2", false);
                    anim.SetBool("botn", false);
                    // Checks the cell below the target. One of the open-below codes selects the
                    // right1/right2 pair and clears fg; anything else selects rz1/rz2 and clears
                    // fgf.
                    if (array2D[(int)pospl.x + 1, (int)pospl.y - 1] == 0 | array2D[(int)pospl.x + 1, (int)pospl.y - 1] == 92 | array2D[(int)pospl.x + 1, (int)pospl.y - 1] == 94 | array2D[(int)pospl.x + 1, (int)pospl.y - 1] == 96 | array2D[(int)pospl.x + 1, (int)pospl.y - 1] == 82)
                    {
                        fg = false;
                        anim.SetBool("rz1", false);
                        anim.SetBool("right1", true);
                    }
                    else
                    {
                        fgf = false;
                        anim.SetBool("rz1", true);
                        anim.SetBool("right1", false);
                    }
                    // The target's code is replaced by 3 before the player arrives, whatever it
                    // held, and the cell left behind becomes 0.
                    array2D[(int)pospl.x, (int)pospl.y] = 0;
                    array2D[(int)pospl.x + 1, (int)pospl.y] = 3;
                    // Only half a cell here; the n == 6 blocks below add the other half after
                    // arrival.
                    pospl += Vector3.right / 2;
                    n = 6;
                }
                
            }

            if ((Input.GetKey("a") | sw.dir == 4) & player.transform.position == pospl && fg & fgf & fgm)
            {
                // Same enterable codes as the right step, checked at x - 1.
                if (array2D[(int)pospl.x - 1, (int)pospl.y] == 0 || array2D[(int)pospl.x - 1, (int)pospl.y] == 10 || array2D[(int)pospl.x - 1, (int)pospl.y] == 81 || array2D[(int)pospl.x - 1, (int)pospl.y] == 16 || array2D[(int)pospl.x - 1, (int)pospl.y] == 17 || array2D[(int)pospl.x - 1, (int)pospl.y] == 66 || array2D[(int)pospl.x - 1, (int)pospl.y] == 92 || array2D[(int)pospl.x - 1, (int)pospl.y] == 94 || array2D[(int)pospl.x - 1, (int)pospl.y] == 96 || array2D[(int)pospl.x - 1, (int)pospl.y] == 82)
                {
                    anim.SetBool("kl1", false);
                    anim.SetBool("kl2", false);
                    anim.SetBool("kr1", false);
                    anim.SetBool("kr2", false);
                    anim.SetBool("panimright", false);
                    anim.SetBool("panimleft", false);
                    anim.SetBool("left2", false);
                    anim.SetBool("right1", false);
                    anim.SetBool("right2", false);
                    anim.SetBool("rz1", false);
                    anim.SetBool("rz2", false);
                    anim.SetBool("lz2", false);
                    anim.SetBool("top1", false);
                    anim.SetBool("top2", false);
                    anim.SetBool("topn", false);
                    anim.SetBool("bot1", false);
                    anim.SetBool("bot2", false);
                    anim.SetBool("botn", false);
                    // Mirror of the right step: an open cell below gives left1 with fg cleared, a
                    // blocking one gives lz1 with fgf cleared.
                    if (array2D[(int)pospl.x - 1, (int)pospl.y - 1] == 0 | array2D[(int)pospl.x - 1, (int)pospl.y - 1] == 92 | array2D[(int)pospl.x - 1, (int)pospl.y - 1] == 94 | array2D[(int)pospl.x - 1, (int)pospl.y - 1] == 96 | array2D[(int)pospl.x - 1, (int)pospl.y - 1] == 82)
                    {
                        fg = false;
                        anim.SetBool("left1", true);
                        anim.SetBool("lz1", false);
                    }
                    else
                    {
                        fgf = false;
                        anim.SetBool("left1", false);
                        anim.SetBool("lz1", true);
                    }
                    array2D[(int)pospl.x, (int)pospl.y] = 0;
                    array2D[(int)pospl.x - 1, (int)pospl.y] = 3;
                    pospl += Vector3.left / 2;
                    n = 4;
                }
           
            }

            if ((Input.GetKey("w") | sw.dir == 8) & player.transform.position == pospl & fg & fgf & fgm)
            {
                if (array2D[(int)pospl.x, (int)pospl.y + 1] == 0 || array2D[(int)pospl.x, (int)pospl.y + 1] == 10 || array2D[(int)pospl.x, (int)pospl.y + 1] == 81 || array2D[(int)pospl.x, (int)pospl.y + 1] == 16 || array2D[(int)pospl.x, (int)pospl.y + 1] == 17 || array2D[(int)pospl.x, (int)pospl.y + 1] == 66 || array2D[(int)pospl.x, (int)pospl.y + 1] == 92 || array2D[(int)pospl.x, (int)pospl.y + 1] == 94 || array2D[(int)pospl.x, (int)pospl.y + 1] == 96 || array2D[(int)pospl.x, (int)pospl.y + 1] == 82)
                {
                    // Vertical steps always clear fg and never look at any cell beside the target.
                    fg = false;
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
                    anim.SetBool("topn", false);
                    anim.SetBool("bot1", false);
                    anim.SetBool("bot2", false);
                    anim.SetBool("botn", false);
                    // k is 0 before the first vertical step, so even counts play top1 or bot1 and
                    // odd counts top2 or bot2, alternating across successive steps in either
                    // vertical direction.
                    if (k % 2 == 0)
                    {
                        anim.SetBool("top1", true);
                        anim.SetBool("top2", false);
                    }
                    else
                    {
                        anim.SetBool("top1", false);
                        anim.SetBool("top2", true);
                    }
                    array2D[(int)pospl.x, (int)pospl.y] = 0;
                    array2D[(int)pospl.x, (int)pospl.y + 1] = 3;
                    pospl += Vector3.up / 2;
                    // Incremented after the parity test, so the next vertical step uses the other
                    // pose.
                    k++;
                    n = 8;
                }
                
            }

            if ((Input.GetKey("s") | sw.dir == 2) & player.transform.position == pospl & fg & fgf & fgm)
            {
                // The same enterable codes, checked at y - 1.
                if (array2D[(int)pospl.x, (int)pospl.y - 1] == 0 || array2D[(int)pospl.x, (int)pospl.y - 1] == 10 || array2D[(int)pospl.x, (int)pospl.y - 1] == 81 || array2D[(int)pospl.x, (int)pospl.y - 1] == 16 || array2D[(int)pospl.x, (int)pospl.y - 1] == 17 || array2D[(int)pospl.x, (int)pospl.y - 1] == 66 || array2D[(int)pospl.x, (int)pospl.y - 1] == 92 || array2D[(int)pospl.x, (int)pospl.y - 1] == 94 || array2D[(int)pospl.x, (int)pospl.y - 1] == 96 || array2D[(int)pospl.x, (int)pospl.y - 1] == 82)
                {
                    fg = false;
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
                    if (k % 2 == 0)
                    {
                        anim.SetBool("bot1", true);
                        anim.SetBool("bot2", false);
                    }
                    else
                    {
                        anim.SetBool("bot1", false);
                        anim.SetBool("bot2", true);
                    }
                    array2D[(int)pospl.x, (int)pospl.y] = 0;
                    array2D[(int)pospl.x, (int)pospl.y - 1] = 3;
                    pospl += Vector3.down / 2;
                    k++;
                    n = 2;
                }
                
            }
        }

        // Second halves. These blocks sit outside the almove and pause check, so a started step
        // always completes. Each adds the remaining half cell in direction n and sets its flag
        // back; once one runs, the player is off pospl again, so at most one fires per frame.
        if (!fg & n == 4 & player.transform.position == pospl)
        {
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", false);
            anim.SetBool("kr1", false);
            anim.SetBool("kr2", false);
            anim.SetBool("panimright", false);
            anim.SetBool("panimleft", false);
            anim.SetBool("left1",false);
            anim.SetBool("left2", true);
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
            pospl += Vector3.left / 2;
            fg = true;
        }
        
        if(!fgf & n == 4 & player.transform.position == pospl)
        {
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
            anim.SetBool("lz2", true);
            anim.SetBool("top1", false);
            anim.SetBool("top2", false);
            anim.SetBool("topn", false);
            anim.SetBool("bot1", false);
            anim.SetBool("bot2", false);
            anim.SetBool("botn", false);
            pospl += Vector3.left / 2;
            fgf = true;
        }

        // This class never clears fgm, so this block and the n == 6 one run only after a push by
        // another script (a stone, the engine, a frozen snake) sets fgm to false.
        if (!fgm & n == 4 & player.transform.position == pospl)
        {
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", true);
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
            pospl += Vector3.left / 2;
            fgm = true;
        }

        // Right-hand counterparts of the n == 4 blocks, choosing right2, rz2 or kr2 by which flag
        // is cleared.
        if (!fg & n == 6 & player.transform.position == pospl)
        {
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", false);
            anim.SetBool("kr1", false);
            anim.SetBool("kr2", false);
            anim.SetBool("panimright", false);
            anim.SetBool("panimleft", false);
            anim.SetBool("left1", false);
            anim.SetBool("left2", false);
            anim.SetBool("right1", false);
            anim.SetBool("right2", true);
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
            pospl += Vector3.right / 2;
            fg = true;
        }

        if (!fgf & n == 6 & player.transform.position == pospl)
        {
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
            anim.SetBool("rz2", true);
            anim.SetBool("lz1", false);
            anim.SetBool("lz2", false);
            anim.SetBool("top1", false);
            anim.SetBool("top2", false);
            anim.SetBool("topn", false);
            anim.SetBool("bot1", false);
            anim.SetBool("bot2", false);
            anim.SetBool("botn", false);
            pospl += Vector3.right / 2;
            fgf = true;
        }

        if (!fgm & n == 6 & player.transform.position == pospl)
        {
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", false);
            anim.SetBool("kr1", false);
            anim.SetBool("kr2", true);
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
            pospl += Vector3.right / 2;
            fgm = true;
        }

        // Vertical steps clear only fg, so n == 8 and n == 2 each have a single second-half block,
        // ending in the topn or botn pose.
        if (!fg & n == 8 & player.transform.position == pospl)
        {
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
            anim.SetBool("topn", true);
            anim.SetBool("bot1", false);
            anim.SetBool("bot2", false);
            anim.SetBool("botn", false);
            pospl += Vector3.up / 2;
            fg = true;
        }

        if (!fg & n == 2 & player.transform.position == pospl)
        {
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
            anim.SetBool("bot1", false);
            anim.SetBool("bot2", false);
            anim.SetBool("botn", true);
            pospl += Vector3.down / 2;
            fg = true;
        }
        // Moves at most Time.deltaTime * speed units and stops exactly on pospl, which is what
        // lets the equality checks above become true.
        player.transform.position = Vector3.MoveTowards(player.transform.position, pospl, Time.deltaTime * speed);
    }
    /// <summary>
    /// Runs after every Update, so the camera uses this frame's target. It follows pospl, the
    /// destination, not the player's current position, so it heads for the new cell while the
    /// player is still moving.
    /// </summary>
    private void LateUpdate()
    {
        // x is kept in 9 to 40: a pospl.x of 3 gives 9, 25 gives 25, and 45 gives 40.
        if(pospl.x > 9 & pospl.x < 40)
        {
            poscamera.x = pospl.x;
        }
        else if (pospl.x <= 9)
        {
            poscamera.x = 9;
        }
        else if(pospl.x >= 40)
        {
            poscamera.x = 40;
        }

        // y has only a lower limit of 5, so 2 gives 5 and 12 gives 12. Awake sets the start y
        // without this limit, so the camera can begin below 5 and then rise.
        if(pospl.y > 5)
        {
            poscamera.y = pospl.y;
        }
        else
        {
            poscamera.y = 5;
        }
        // Same speed as the player; z keeps the value poscamera had after Awake.
        mcamera.transform.position = Vector3.MoveTowards(mcamera.transform.position, poscamera, Time.deltaTime * speed);
    }
}

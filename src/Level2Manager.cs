/*
 * Builds a tile level from a comma-separated text asset and moves the player across its integer
 * grid in half-unit steps, with the camera trailing behind. Awake reads the asset into array2D and
 * spawns one prefab per cell. Update then reads the WASD keys or sw.dir, checks the code of the
 * neighbour cell, and starts a step by rewriting the grid and pushing the target pospl half a
 * unit. Once the player's transform reaches pospl, a matching completion block pushes pospl the
 * second half and restores the flag that blocked new input. LateUpdate derives a clamped camera
 * target from pospl and eases the camera toward it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level2Manager : MonoBehaviour
{
    public int coinAmount;
   /// <summary>
   /// Animator on the player object, fetched in Awake. Every animation change below is a bool
   /// parameter on it, and each block sets the whole set so that only one motion bool stays true.
   /// </summary>
   private Animator anim;
    public int vsegoCoint;
/// <summary>
/// Target position the player glides toward. Its truncated x and y name the player's cell in
/// array2D. Each move changes it by 0.5, so it alternates between whole cells and midpoints.
/// </summary>
public Vector3 pospl;
/// <summary>
/// Camera target, recomputed each LateUpdate. Its z is set once in Awake and never changed.
/// </summary>
public Vector3 poscamera;
public Vector3 posstn1;
public Vector3 posstnvr;

public Camera mcamera;
   public PauseScript pscrpt;
    /// <summary>
    /// Parse cursors for Awake: i is the record (line) index and j the field index. Both start at
    /// -1 so the first increment yields 0.
    /// </summary>
    int i = -1,
        j = -1;
    public GameObject edgewall;
    public GameObject backgr;
    public GameObject wall;
    public GameObject player;
    public SpriteRenderer spr;
    public Sprite l2, r2, u2, d2;
    /// <summary>
    /// When false, Update starts no new step. A half-step already begun still completes, because
    /// the completion blocks and the MoveTowards call sit outside that check.
    /// </summary>
    public bool almove = true;
    /// <summary>
    /// fg, fgf and fgm are all true while no step is in progress. Starting a horizontal step clears
    /// fg or fgf, chosen by whether the cell below the target is 0, and every start test requires
    /// all three. Clearing one also moves pospl away from the player, so only one step can be
    /// underway. Nothing in this class sets fgm to false.
    /// </summary>
    public bool fgf=true;
    public bool fgm = true;
    public bool fg=true;
    /// <summary>
    /// Units per second for both the player and the camera. At 1, each half-step of 0.5 takes half
    /// a second, so one cell takes a second.
    /// </summary>
    public float speed = 1f;
    /// <summary>
    /// Level grid indexed [x, y]. In Awake, code 1, code 9 and all other values each pick a tile
    /// prefab. Only 0, 10, 8 and 16 can be stepped into. Moving writes 3 into the cell entered and
    /// 0 into the cell left.
    /// </summary>
    public int[,] array2D = new int[50, 50];
    /// <summary>
    /// Counts vertical steps started, up and down alike. Its parity picks between the 1 and 2
    /// variants of top and bot.
    /// </summary>
    int k;
    /// <summary>
    /// Direction of the last step started: 4 left, 6 right, 8 up, 2 down, the same codes the start
    /// tests compare sw.dir against. It picks which completion block runs and which way the idle
    /// pose faces.
    /// </summary>
    public int n;
/// <summary>
/// Second input source. Its dir is compared with 0 for the idle pose and with the direction codes
/// next to the WASD keys.
/// </summary>
public Sw sw;
    void Awake()
    {
        anim = player.GetComponent<Animator>();
        // Fixed start cell (6, 30), with z of -1 so the player sits in front of the tiles at z 0.
        // Whatever spawn position the player had in the scene is overwritten.
        pospl = player.transform.position;
        pospl.x = 6;
        pospl.y = 30;
        pospl.z = -1;
        player.transform.position = pospl;
        // Camera starts at (9, 30), 12 units back; 9 is the lowest x that LateUpdate allows.
        poscamera = mcamera.transform.position;
        poscamera.x = 9;
        poscamera.y = 30;
        poscamera.z = -12;
        mcamera.transform.position = poscamera;
        // The layout is the TextAsset in a Resources folder named after the active scene. If no
        // such asset exists, the as cast gives null and reading file.text throws.
        TextAsset file = Resources.Load(SceneManager.GetActiveScene().name) as TextAsset;
        string[] records, fields;

        // The text is split on '\n' only, after trailing line breaks are trimmed, so a file that
        // ends with a newline has no empty last record. Any "\r" left over from Windows line
        // endings is tolerated by int.Parse as trailing whitespace.
        records = file.text.TrimEnd().Split('\n');
        // Each record becomes one world column: the record index i is the x coordinate and the
        // field index j the y coordinate, so the file is transposed relative to the screen.
        // Example: the third field of the first line is cell (0, 2).
        foreach (var itemR in records)
        {
            i++;
            // j restarts only after reaching 49, so each record must hold exactly 50 fields for
            // its column to begin at y 0. More than 50 records or fields runs past the 50 by 50
            // grid and throws.
            if (j == 49)
            {
                j = -1;
            }
            fields = itemR.Split(',');

            foreach (string item in fields)
            {
                j++;
                // Every field must be an integer; int.Parse throws on empty or non-numeric text,
                // which ends the load.
                int number = int.Parse(item);
                array2D[i, j] = number;
                // Every cell gets exactly one prefab. Code 1 spawns edgewall, 9 spawns wall, and
                // every other code, walkable ones included, gets backgr.
                if (number == 1)
                {
                    Instantiate(edgewall, new Vector3(i, j, 0f), Quaternion.identity);
                }
                else if (number == 9)
                {
                    Instantiate(wall, new Vector3(i, j, 0), Quaternion.identity);
                }
                else
                {
                    Instantiate(backgr, new Vector3(i, j, 0), Quaternion.identity);
                }
            }
        }

    }
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Idle pose. It fires once the player has reached pospl, sw.dir is 0 and the cell below is
        // non-zero. It clears all motion bools and faces the last horizontal direction; for n of 8
        // or 2, both facing bools keep their old values. It ignores the WASD keys. If it fires at
        // a midpoint, a completion block later in this frame overrides its bools.
        if (sw.dir == 0 & player.transform.position == pospl && array2D[(int)pospl.x, (int)pospl.y - 1] != 0)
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
            if(n == 4)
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
        if (almove & !pscrpt.GameIsPaused)
        {
            // | binds tighter than &&, so the key, position and flag checks gate every walkable
            // code in the neighbour cell: 0, 10, 8 or 16.
            if ((Input.GetKey("d") | sw.dir == 6) & player.transform.position == pospl & fg & fgf & fgm && array2D[(int)pospl.x + 1, (int)pospl.y] == 0 | array2D[(int)pospl.x + 1, (int)pospl.y] == 10 | array2D[(int)pospl.x + 1, (int)pospl.y] == 8 | array2D[(int)pospl.x + 1, (int)pospl.y] == 16)
            {
                // The cell below the target decides the step kind. A 0 there gives the
                // right1/right2 pair and clears fg; anything else gives the rz1/rz2 pair and
                // clears fgf. Either cleared flag, plus pospl moving off the player's position,
                // fails every other start test this frame.
                if (array2D[(int)pospl.x + 1, (int)pospl.y - 1] == 0)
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
                }
                else
                {
                    fgf = false;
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
                    anim.SetBool("rz1", true);
                    anim.SetBool("rz2", false);
                    anim.SetBool("lz1", false);
                    anim.SetBool("lz2", false);
                    anim.SetBool("top1", false);
                    anim.SetBool("top2", false);
                    anim.SetBool("topn", false);
                    anim.SetBool("bot1", false);
                    anim.SetBool("bot2", false);
                    anim.SetBool("botn", false);
                }
                // The grid is rewritten when the step starts, not when it ends, so the player
                // holds the target cell while still moving. Example: from (6, 30) with (7, 30) and
                // (7, 29) both 0, cell (6, 30) becomes 0, (7, 30) becomes 3, pospl becomes (6.5,
                // 30) and fg is cleared.
                array2D[(int)pospl.x, (int)pospl.y] = 0;
                array2D[(int)pospl.x + 1, (int)pospl.y] = 3;
                pospl = pospl + Vector3.right / 2;
                n = 6;


            }
            // As in the rightward test, the key, position and flag checks gate all four walkable
            // codes.
            if ((Input.GetKey("a") | sw.dir == 4) & player.transform.position == pospl && fg && fgf && fgm && array2D[(int)pospl.x - 1, (int)pospl.y] == 0 | array2D[(int)pospl.x - 1, (int)pospl.y] == 10 | array2D[(int)pospl.x - 1, (int)pospl.y] == 8 | array2D[(int)pospl.x - 1, (int)pospl.y] == 16)
            {
                // Mirror of the rightward step: a 0 below the target cell selects left1 and clears
                // fg, otherwise lz1 and fgf.
                if (array2D[(int)pospl.x - 1, (int)pospl.y - 1] == 0)
                {
                    fg = false;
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
                }
                else
                {
                    fgf = false;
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
                    anim.SetBool("lz1", true);
                    anim.SetBool("lz2", false);
                    anim.SetBool("top1", false);
                    anim.SetBool("top2", false);
                    anim.SetBool("topn", false);
                    anim.SetBool("bot1", false);
                    anim.SetBool("bot2", false);
                    anim.SetBool("botn", false);
                }
                array2D[(int)pospl.x, (int)pospl.y] = 0;
                array2D[(int)pospl.x - 1, (int)pospl.y] = 3;
                // At the midpoint, the truncated pospl.x differs by direction. From x 6, a left
                // step gives 5.5, which truncates to the new column 5; a right step gives 6.5,
                // which still truncates to the old column 6. The idle test reads the cell below
                // that column.
                pospl = pospl + Vector3.left / 2;
                n = 4;
            }
            // k counts vertical half-moves started. Its parity chooses top1 or top2 (and bot1 or
            // bot2 for down) so the climbing animation alternates frames. Like the other checks,
            // it gates all four walkable codes.
            if ((Input.GetKey("w") | sw.dir == 8) & player.transform.position == pospl & fg & fgf & fgm & k % 2 == 0 && array2D[(int)pospl.x, (int)pospl.y + 1] == 0 | array2D[(int)pospl.x, (int)pospl.y + 1] == 10 | array2D[(int)pospl.x, (int)pospl.y + 1] == 8 | array2D[(int)pospl.x, (int)pospl.y + 1] == 16)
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
                anim.SetBool("top1", true);
                anim.SetBool("top2", false);
                anim.SetBool("topn", false);
                anim.SetBool("bot1", false);
                anim.SetBool("bot2", false);
                anim.SetBool("botn", false);
                // Vertical steps have no below-cell check and always clear fg. The grid is
                // rewritten before the move, as for horizontal steps.
                array2D[(int)pospl.x, (int)pospl.y] = 0;
                array2D[(int)pospl.x, (int)pospl.y + 1] = 3;
                pospl = pospl + Vector3.up / 2;
                // k goes from even to odd here, so the next vertical step, up or down, takes the 2
                // variant.
                k++;
                n = 8;
            }
            // This is the odd-parity twin of the block above. When the block above runs it makes k
            // odd, but it also clears fg and moves pospl, so this block cannot run in the same
            // frame.
            if ((Input.GetKey("w") | sw.dir == 8) & player.transform.position == pospl & fg & fgf & fgm & k % 2 == 1 && array2D[(int)pospl.x, (int)pospl.y + 1] == 0| array2D[(int)pospl.x, (int)pospl.y + 1] == 10 | array2D[(int)pospl.x, (int)pospl.y + 1] == 8 | array2D[(int)pospl.x, (int)pospl.y + 1] == 16)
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
                anim.SetBool("top2", true);
                anim.SetBool("topn", false);
                anim.SetBool("bot1", false);
                anim.SetBool("bot2", false);
                anim.SetBool("botn", false);
                array2D[(int)pospl.x, (int)pospl.y] = 0;
                array2D[(int)pospl.x, (int)pospl.y + 1] = 3;
                pospl = pospl + Vector3.up / 2;
                k++;
                n = 8;
            }
            // Downward steps share k with upward ones. Example: with k at 0, an up step plays top1
            // and leaves k at 1, so a following down step plays bot2.
            if ((Input.GetKey("s") | sw.dir == 2) & player.transform.position == pospl & fg & fgf & fgm & k % 2 == 0  && array2D[(int)pospl.x, (int)pospl.y - 1] == 0| array2D[(int)pospl.x, (int)pospl.y - 1] == 10 | array2D[(int)pospl.x, (int)pospl.y - 1] == 8 | array2D[(int)pospl.x, (int)pospl.y - 1] == 16)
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
                anim.SetBool("bot1", true);
                anim.SetBool("bot2", false);
                anim.SetBool("botn", false);
                array2D[(int)pospl.x, (int)pospl.y] = 0;
                array2D[(int)pospl.x, (int)pospl.y - 1] = 3;
                pospl = pospl + Vector3.down / 2;
                k++;
                n = 2;
            }
            // Odd-parity twin of the block above. The even block's k increment and cleared fg keep
            // both from running in one frame.
            if ((Input.GetKey("s") | sw.dir == 2) & player.transform.position == pospl & fg & fgf & fgm & k % 2 == 1 && array2D[(int)pospl.x, (int)pospl.y - 1] == 0 | array2D[(int)pospl.x, (int)pospl.y - 1] == 10 | array2D[(int)pospl.x, (int)pospl.y - 1] == 8 | array2D[(int)pospl.x, (int)pospl.y - 1] == 16)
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
                anim.SetBool("bot1", false);
                anim.SetBool("bot2", true);
                anim.SetBool("botn", false);
                array2D[(int)pospl.x, (int)pospl.y] = 0;
                array2D[(int)pospl.x, (int)pospl.y - 1] = 3;
                pospl = pospl + Vector3.down / 2;
                k++;
                n = 2;
            }
        }
        // Completion blocks: each fires when its flag is still cleared, n matches the step
        // direction and the player has reached the midpoint. It plays the second animation, moves
        // pospl the remaining half unit and restores the flag. The next start test can then pass
        // once the player arrives on the whole cell.
        if (!fg & n == 4 &player.transform.position == pospl )
        {
            anim.SetBool("kl1", false);
            anim.SetBool("kl2", false);
            anim.SetBool("kr1", false);
            anim.SetBool("kr2", false);
            anim.SetBool("panimright", false);
            anim.SetBool("panimleft", false);
            anim.SetBool("left1", false);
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
            pospl = pospl + Vector3.left / 2;
            fg = true;
        }
        // Finishes a left step that began with a non-zero cell below its target, playing lz2.
        if (!fgf & n == 4 & player.transform.position == pospl)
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
            pospl = pospl + Vector3.left / 2;
            fgf = true;
        }
        // Runs only while fgm is false, which nothing in this class causes. It then plays kl2,
        // moves pospl a further half unit left and sets fgm back to true; the kr2 block below does
        // the same to the right.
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
            pospl = pospl + Vector3.left / 2;
            fgm = true;
        }
        // Continuing the rightward example: on reaching (6.5, 30) with fg cleared, this sets
        // right2 and pospl (7, 30). After another half second, fg is true and the player sits on
        // the new cell.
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
            pospl = pospl + Vector3.right / 2;
            fg = true;
        }
        // Finishes a right step that began with a non-zero cell below its target, playing rz2.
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
            pospl = pospl + Vector3.right / 2;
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
            pospl = pospl + Vector3.right / 2;
            fgm = true;
        }
        // Vertical steps have one completion each, topn for up and botn for down, whichever parity
        // variant started them.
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
            pospl = pospl + Vector3.up / 2;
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
            pospl = pospl + Vector3.down / 2;
            fg = true;
        }
        // Moves the player at most speed times deltaTime units per frame toward pospl. MoveTowards
        // stops exactly on its target, and Unity's Vector3 == compares within a small tolerance,
        // so the == tests above become true once a half-step is covered.
        player.transform.position = Vector3.MoveTowards(player.transform.position, pospl, Time.deltaTime * speed);
     
    }
    /// <summary>
    /// Runs after Update each frame, so it sees the pospl chosen this frame. The camera follows
    /// that target rather than the player's current position.
    /// </summary>
    private void LateUpdate()
    {
        // x is clamped to the range 9 to 34. For example, a pospl.x of 6 gives 9, 20 gives 20 and
        // 40 gives 34.
        if (pospl.x > 9 & pospl.x < 34)
        {
            poscamera.x = pospl.x;
        }
        else if (pospl.x <= 9)
        {
            poscamera.x = 9;
        }
        else if (pospl.x >= 34)
        {
            poscamera.x = 34;
        }
        // y has only a lower bound: a pospl.y of 30 gives 30, and 2 gives 5.
        if (pospl.y > 5)
        {
            poscamera.y = pospl.y;
        }
        else
        {
            poscamera.y = 5;
        }    
        // Uses the same speed limit as the player, so the camera glides to a new target instead of
        // jumping.
        mcamera.transform.position = Vector3.MoveTowards(mcamera.transform.position, poscamera, Time.deltaTime * speed);
    }
}

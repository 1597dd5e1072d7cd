/*
 * Moves one stone on the shared grid brd.array2D, where the stone keeps the code 4 in the cell it
 * occupies. Each frame, Update first tries a player push left or right, then applies gravity: a
 * fall into an empty 0 below, or a roll off a 10 or 4 below. Grid cells change as soon as a move
 * begins, while pos holds the target the transform glides toward. Every move check requires
 * transform.position == pos, so nothing new starts until the stone has arrived.
 */
using UnityEngine;

public class Stone : MonoBehaviour {
    private Vector3 pos;
    private int ka;
    public bool vl;  
    public GameObject player;
    public Sw sw;
    public Level2Manager brd;
    private float speed = 5;
    private float xa = 1;


    void Start () {
        
        pos = transform.position;
        // Casting truncates, so a stone placed at x 3.7 registers in column 3 while pos still
        // holds 3.7.
        brd.array2D[(int)pos.x, (int)pos.y] = 4;
    }
    

    void Update () {

        // A right push needs four things: the player's 3 directly to the left, a 0 directly to the
        // right, brd.fg set, and the player exactly at brd.pospl. sw.dir 6 counts the same as the
        // 'd' key.
        if ((Input.GetKey("d") | sw.dir == 6) & transform.position == pos & brd.fg & player.transform.position == brd.pospl && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
        {
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
            // The 3 moves into the stone's old cell and the 4 into the cell ahead, so the grid
            // shows the move before either sprite arrives.
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.r2;
            brd.n = 6;              
            brd.pospl += Vector3.right / 2;
            ka -= 1;
            // Each one-cell roll turns the stone 90 degrees. Rolling right from ka 0 gives ka -1
            // and xa -90; rolling left gives +90.
            xa = 90 * ka;
            pos += Vector3.right;
              
        }
        if ((Input.GetKey("a") | sw.dir == 4) & transform.position == pos & brd.fg & player.transform.position == brd.pospl && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
        {
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
            brd.n = 4;
            brd.pospl += Vector3.left / 2;
            ka += 1;
            xa = 90 * ka;
            pos += Vector3.left;
        }

        // Changing pos during a push makes this check see the stone as moving, so gravity waits
        // until the push has landed.
        if (transform.position == pos & brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
        }
        else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 ^ brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & transform.position == pos)
        {

            // The stone tries to roll right first, which needs both the cell beside it and the one
            // below that to be 0. Left is tried only when right is blocked. The ^ above acts as
            // 'either', since a cell holds one value.
            if (brd.array2D[(int)pos.x + 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
                ka -= 1;
                xa = 90 * ka;
                pos += Vector3.right;
            } 
            else if (brd.array2D[(int)pos.x - 1, (int)pos.y - 1] == 0 & brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x - 1, (int)pos.y] = 4;
                ka += 1;
                xa = 90 * ka;
                pos += Vector3.left;
            }
        }
        // At speed 5, a one-unit move takes 0.2 seconds.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
        // xa starts at 1, so the stone shows a 1-degree tilt until its first roll.
        transform.eulerAngles = new Vector3(0, 0, xa);
    }
}

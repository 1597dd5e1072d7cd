/*
 * Moves one stone across brd.array2D in whole-cell steps, keeping code 4 in its cell. A player
 * push is tried first, then a fall or a roll off a 10 or 4 below. A 110 below counts as open for
 * falling. Grid cells change when a move begins, and pos is the target the transform glides
 * toward, so each move check waits until the stone is at rest.
 */
using UnityEngine;

public class Stone14 : MonoBehaviour {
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
        // The stone's starting cell is marked 4 before any Update reads the grid. The coordinates
        // are truncated to int.
        brd.array2D[(int)pos.x, (int)pos.y] = 4;
    }
    

    void Update () {

        // The push needs the player's 3 on the left, a 0 on the right, brd.fg set, and the player
        // sprite exactly at brd.pospl.
        if ((Input.GetKey("d") | sw.dir == 6) & transform.position == pos & brd.fg & player.transform.position == brd.pospl && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 & brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
        {
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
            // The player's 3 takes the stone's old cell at once, and brd.fg is cleared so this
            // check fails until something sets it again.
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 4;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.r2;
            brd.n = 6;              
            brd.pospl += Vector3.right / 2;
            ka -= 1;
            // ka -1 gives xa -90, a quarter turn for one cell.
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

        // A 110 below is treated like 0: the falling stone overwrites it with 4, and the cell
        // becomes 0 when the stone moves on.
        if (transform.position == pos & (brd.array2D[(int)pos.x, (int)pos.y - 1] == 0 | brd.array2D[(int)pos.x, (int)pos.y - 1] == 110))
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
        }
        else if ((brd.array2D[(int)pos.x, (int)pos.y - 1] == 10 ^ brd.array2D[(int)pos.x, (int)pos.y - 1] == 4) & transform.position == pos)
        {

            // A roll off a 10 or 4 tries the right side first, needing the side cell and the one
            // below it both 0. Left is tried only if right is blocked.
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
        // MoveTowards stops exactly on pos, which ends the move and lets the next one start.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
        transform.eulerAngles = new Vector3(0, 0, xa);
    }
}

/*
 * Pushable box on a Level2Manager grid. Start writes 2 into its cell. Each Update tests the four
 * directions from keys or sw.dir, rewrites the three cells involved, swaps the player's sprite,
 * moves the target pos a whole unit and brd.pospl half a unit, then slides the transform toward
 * pos. It never reads brd.almove, so pushing and sliding go on whatever that flag holds.
 */
using UnityEngine;

/// <summary>
/// Box for the Level2Manager grid, with the same push rules as Boxcdsm but without the
/// destroy-on-51 check.
/// </summary>
public class BoxLaz : MonoBehaviour
{
    private Vector3 pos;
    public GameObject player;
    public Sw sw;
    public Level2Manager brd;
    /// <summary>
    /// Fixed slide speed in units per second, not read from the manager.
    /// </summary>
    private float speed = 5f;

    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        brd.array2D[(int)pos.x, (int)pos.y] = 2;
    }

    // Update is called once per frame
    void Update()
    {
        // Besides the input, the box must be at rest, brd.fg true and the player at brd.pospl; the
        // cell on the left must hold 3 and the cell on the right exactly 0.
        if ((Input.GetKey("d")|| sw.dir == 6) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3 && brd.array2D[(int)pos.x + 1, (int)pos.y] == 0)
        {
            // The 3 moves into the box cell and the 2 one step right, leaving 0 where the 3 was.
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 2;
            // Clearing brd.fg blocks the other pushes that test it, while the changed pos stops
            // the later branches in this same frame.
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.r2;
            brd.n = 6;
            brd.pospl = brd.pospl + Vector3.right / 2;
            pos = pos + Vector3.right;
        }

        if ((Input.GetKey("a") || sw.dir == 4) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3 && brd.array2D[(int)pos.x - 1, (int)pos.y] == 0)
        {

            brd.array2D[(int)pos.x + 1, (int)pos.y] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 2;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
            brd.n = 4;
            brd.pospl = brd.pospl + Vector3.left / 2;
            pos = pos + Vector3.left;
        }
        if ((Input.GetKey("w") || sw.dir == 8) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x, (int)pos.y - 1] == 3 && brd.array2D[(int)pos.x, (int)pos.y + 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 2;
            brd.fg = false;
            // The upward and downward pushes set the l2 sprite, the same one as the leftward push.
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
            brd.n = 8;
            brd.pospl = brd.pospl + Vector3.up / 2;
            pos = pos + Vector3.up;
        }
        if ((Input.GetKey("s") || sw.dir == 2) && transform.position == pos && brd.fg == true && player.transform.position == brd.pospl && brd.array2D[(int)pos.x, (int)pos.y + 1] == 3 && brd.array2D[(int)pos.x, (int)pos.y - 1] == 0)
        {
            brd.array2D[(int)pos.x, (int)pos.y + 1] = 0;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.array2D[(int)pos.x, (int)pos.y - 1] = 2;
            brd.fg = false;
            player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
            brd.n = 2;
            brd.pospl = brd.pospl + Vector3.down / 2;
            pos = pos + Vector3.down;
        }
        // Runs every frame; at 5 units per second and 60 frames per second, one cell takes about
        // 12 frames.
        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
    }
}

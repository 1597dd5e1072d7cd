/*
 * Registers code 11 on brd.array2D and lets the player push it one cell left or right; a push
 * moves the player's grid cell and brd.pospl a full cell with it and shifts the three segment
 * targets by the same step. Every frame, everything glides toward its target. A segment resting on
 * a code-2 cell is sent to depth 2 along with the segments after it, and when none rests on code
 * 2, all three return to depth -1.
 */
using UnityEngine;

/// <summary>
/// Pushable emitter carrying three beam segments laz1..laz3 that slide with it; it uses
/// Level2Manager and its own speed.
/// </summary>
public class SamlazScript : MonoBehaviour
{
    public Level2Manager brd;
    private Vector3 pos;
    private Vector3 posp;
    private Vector3 posl1;
    private Vector3 posl2;
    private Vector3 posl3;
    public GameObject player;
    public GameObject laz1;
    public GameObject laz2;
    public GameObject laz3;
    public Sw sw;
    // Start is called before the first frame update
    private float speed = 4f;
    void Start()
    {
        pos = transform.position;
        brd.array2D[(int)pos.x, (int)pos.y] = 11;
        // Segment targets start from the scene positions, so each push shifts a segment relative
        // to where it was placed.
        posl1 = laz1.transform.position;
        posl2 = laz2.transform.position;
        posl3 = laz3.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // A left push needs the player (3) on the right, an empty left cell and the player resting
        // on brd.pospl; no board flag gates it, so a held key pushes again as soon as the player
        // reaches the new brd.pospl.
        if ((Input.GetKey("a")|sw.dir==4) & player.transform.position == brd.pospl &  // если рядом с игроком камень
                                        brd.array2D[(int)pos.x - 1, (int)pos.y] == 0 && brd.array2D[(int)pos.x + 1, (int)pos.y] == 3)
        {
            // Example from x = 5: cells 6, 4 and 5 become 0, 11 and 3, and pos, brd.pospl and
            // every segment target move to x = 4.
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 0; // двигаем камень за попыткой игрока
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 11;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.pospl += Vector3.left; // двигаем за игрока
            pos += Vector3.left;
            posl1 += Vector3.left;
            posl2 += Vector3.left;
            posl3 += Vector3.left;
        }

        if ((Input.GetKey("d")|sw.dir==6) & player.transform.position == brd.pospl &  // если рядом с игроком камень
                                        brd.array2D[(int)pos.x + 1, (int)pos.y] == 0 && brd.array2D[(int)pos.x - 1, (int)pos.y] == 3)
        {
            brd.array2D[(int)pos.x - 1, (int)pos.y] = 0; // двигаем камень за попыткой игрока
            brd.array2D[(int)pos.x + 1, (int)pos.y] = 11;
            brd.array2D[(int)pos.x, (int)pos.y] = 3;
            brd.pospl += Vector3.right; // двигаем за игрока
            pos += Vector3.right;
            posl1 += Vector3.right;
            posl2 += Vector3.right;
            posl3 += Vector3.right;
        }

        transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);  // ход камню
        laz1.transform.position = Vector3.MoveTowards(laz1.transform.position, posl1, Time.deltaTime * speed);
        laz2.transform.position = Vector3.MoveTowards(laz2.transform.position, posl2, Time.deltaTime * speed);
        laz3.transform.position = Vector3.MoveTowards(laz3.transform.position, posl3, Time.deltaTime * speed);

        // The order of these tests sets the cut: a code-2 cell under laz1 sends all three to z =
        // 2, under laz2 it sends laz2 and laz3, and under laz3 it sends laz3 only.
        if (brd.array2D[(int)posl1.x, (int)posl1.y] == 2 & laz1.transform.position == posl1)
        {
            laz1.transform.position = new Vector3(posl1.x, posl1.y, 2f);
            posl1 = laz1.transform.position;
            laz2.transform.position = new Vector3(posl2.x, posl2.y, 2f);
            posl2 = laz2.transform.position;
            laz3.transform.position = new Vector3(posl3.x, posl3.y, 2f);
            posl3 = laz3.transform.position;
        }

        if (brd.array2D[(int)posl2.x, (int)posl2.y] == 2 & laz2.transform.position == posl2)
        {
            laz2.transform.position = new Vector3(posl2.x, posl2.y, 2f);
            posl2 = laz2.transform.position;
            laz3.transform.position = new Vector3(posl3.x, posl3.y, 2f);
            posl3 = laz3.transform.position;

            // The player checks compare full positions, z included, and only write to the log.
            if (player.transform.position == laz1.transform.position)
            {
                Debug.Log("player die");
            }
        }

        if (brd.array2D[(int)posl3.x, (int)posl3.y] == 2 & laz3.transform.position == posl3)
        {
            laz3.transform.position = new Vector3(posl3.x, posl3.y, 2f);
            posl3 = laz3.transform.position;
            if (player.transform.position == laz1.transform.position)
            {
                Debug.Log("player die");
            }
            else if (player.transform.position == laz2.transform.position)
            {
                Debug.Log("player die");
            }
        }

        // All three return to z = -1 only once every segment has arrived and none of them rests on
        // code 2.
        if (brd.array2D[(int)posl1.x, (int)posl1.y] != 2 & laz1.transform.position == posl1 &
            brd.array2D[(int)posl2.x, (int)posl2.y] != 2 & laz2.transform.position == posl2 &
            brd.array2D[(int)posl3.x, (int)posl3.y] != 2 & laz3.transform.position == posl3)
        {
            laz1.transform.position = new Vector3(posl1.x, posl1.y, -1f);
            posl1 = laz1.transform.position;
            laz2.transform.position = new Vector3(posl2.x, posl2.y, -1f);
            posl2 = laz2.transform.position;
            laz3.transform.position = new Vector3(posl3.x, posl3.y, -1f);
            posl3 = laz3.transform.position;
            if (player.transform.position == laz1.transform.position)
            {
                Debug.Log("player die");
            }
            else if (player.transform.position == laz2.transform.position)
            {
                Debug.Log("player die");
            }
            else if (player.transform.position == laz3.transform.position)
            {
                Debug.Log("player die");
            }
        }


        // This runs after the block that resets depth, so in a frame where laz3 rests on code 1 it
        // ends at z = 2 even though that block set it to -1.
        if (brd.array2D[(int)posl3.x, (int)posl3.y] == 1 & laz3.transform.position == posl3)
        {
            laz3.transform.position = new Vector3(posl3.x, posl3.y, 2f);
            posl3 = laz3.transform.position;
        }
    }
}

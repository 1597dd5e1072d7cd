/*
 * Drives a grid stone whose target cell is kept in pos and mirrored as a 4 in brd.array2D, and
 * every step is decided only when the sprite sits exactly on pos. Update works in order: first
 * gravity into a 0 or 110, or a roll off a 10 or 4. Next comes the km landing rule, which turns a
 * 5 into 51 after a fall of two or more cells. Then comes a push from the player's 3 cell. Last,
 * it glides the transform toward pos and sets its rotation from xa.
 */
using UnityEngine;

/// <summary>
/// Same logic as Stone2csdmines, bound to Level2Manager.
/// </summary>
public class Stone2csdmines1 : MonoBehaviour
{

    private Vector3 pos;
    private int ka;
    /// <summary>
    /// Incremented once per cell fallen. It is zeroed on a short or non-5 landing and after a 5 is
    /// converted, and a sideways roll leaves it as is.
    /// </summary>
    private int km;
    public bool vl = false;
    public GameObject player;
    public Sw sw;
    public Level2Manager brd;
 

    float speed = 5.0f;
    float xa = 1;

    void Start(){

        pos = transform.position;

        brd.array2D[(int)pos.x, (int)pos.y] = 4;
    }
    void Update()
    {

        if((transform.position == pos) && (brd.array2D[(int)pos.x, (int)pos.y-1] == 0 || brd.array2D[(int)pos.x, (int)pos.y-1] == 110))
        {
            // The cell below takes the 4 before pos moves, so other readers of the grid see the
            // stone in its new cell while the sprite is still travelling.
            brd.array2D[(int)pos.x, (int)pos.y-1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
            km += 1;
        }
        else if((brd.array2D[(int)pos.x, (int)pos.y-1] == 10 || brd.array2D[(int)pos.x, (int)pos.y-1] == 4 ) && (transform.position == pos))
        {
            // Left is tried only when right fails. Both the side cell and the cell under it must
            // be 0, so the fall branch moves the stone down as soon as the roll finishes.
            if(brd.array2D[(int)pos.x+1, (int)pos.y-1] == 0 && brd.array2D[(int)pos.x+1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x+1, (int)pos.y] = 4;
                ka -= 1 ;
                xa = 90 * ka;
                pos += Vector3.right;

            }
            else if(brd.array2D[(int)pos.x-1, (int)pos.y-1] == 0 && brd.array2D[(int)pos.x-1, (int)pos.y] == 0)
            {
                brd.array2D[(int)pos.x, (int)pos.y] = 0;
                brd.array2D[(int)pos.x-1, (int)pos.y] = 4;
                ka+=1;
                xa=90 *ka;
                pos += Vector3.left;
            }
        }



        // A landing after a one-cell fall, or on anything but a 5, clears km, so short drops never
        // trigger the 5 cell.
        if(!(brd.array2D[(int)pos.x, (int)pos.y-1] == 0) && (transform.position == pos) && (km == 1 || brd.array2D[(int)pos.x, (int)pos.y-1] != 5))
        {
            km = 0;

        }
        if(brd.array2D[(int)pos.x, (int)pos.y-1] == 5 && (transform.position == pos) && km >= 2)
        {

            brd.array2D[(int)pos.x, (int)pos.y-1] = 51;
            km = 0;
        }





		
		if((Input.GetKey(KeyCode.D) || sw.dir == 6) && (transform.position == pos) && brd.fg == true && brd.fgf == true && player.transform.position == brd.pospl)
		{
			
			// A right push needs the player's 3 directly left and a 0 directly right. The three
			// cells shift one place right at once, and brd.n records the direction as 6.
			if (brd.array2D[(int)pos.x-1, (int)pos.y] == 3  && brd.array2D[(int)pos.x+1, (int)pos.y] == 0)
			{
                brd.array2D[(int)pos.x-1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x+1, (int)pos.y] = 4; 
				brd.fg= false;
                player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.r2;
                brd.n = 6;
                brd.pospl +=  (Vector3.right)/2;
                ka -= 1;
                xa = 90 * ka;
                pos += Vector3.right;
			}

		}
		
		if((Input.GetKey(KeyCode.A) || sw.dir == 4) && (transform.position == pos) && brd.fg == true && brd.fgf == true&& player.transform.position == brd.pospl)
		{
			
			if (brd.array2D[(int)pos.x+1, (int)pos.y] == 3 && brd.array2D[(int)pos.x-1, (int)pos.y] == 0)
			{
                brd.array2D[(int)pos.x+1, (int)pos.y] = 0;
                brd.array2D[(int)pos.x, (int)pos.y] = 3;
                brd.array2D[(int)pos.x-1, (int)pos.y] = 4; 
				brd.fg= false;
                player.gameObject.GetComponent<SpriteRenderer>().sprite = brd.l2;
                brd.n = 4;
                brd.pospl +=  (Vector3.left)/2;
                ka += 1;
                xa = 90 * ka;
                pos += Vector3.left;
			}
		}

		
		transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
        // xa = 90 * ka gives a quarter turn per cell moved sideways. For example, one roll left
        // and then two pushes right give ka = 1 - 2 = -1, so xa = -90.
        transform.eulerAngles = new Vector3( 0, 0, xa );

    }
}

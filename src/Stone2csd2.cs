/*
 * Moves a stone on the integer grid brd.array2D, where the stone's cell holds 4 and the player's
 * cell holds 3. Each frame, once the sprite has reached its target pos, the stone drops into a 0
 * or 110 cell below it. If it rests on a 10 or a 4 instead, it rolls one cell right, or else left,
 * when the side cell and the cell under that are both 0. A D/A key or sw.dir 6/4 pushes it while
 * brd.fg and brd.fgf are true and the player stands at brd.pospl. Grid cells change at once, and
 * the transform then glides to pos and turns to the angle xa.
 */
using UnityEngine;

public class Stone2csd2 : MonoBehaviour
{

    private Vector3 pos;
    /// <summary>
    /// Quarter-turn count: each move right subtracts 1 and each move left adds 1, and xa = 90 * ka
    /// is the Z angle. For example, two moves right give ka = -2 and xa = -180.
    /// </summary>
    private int ka;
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

        // Comparing transform.position with pos makes every new step wait until MoveTowards has
        // landed exactly on the last target. Neighbour cells are read without bounds checks, so
        // the stone must stay off the array's outer rows and columns.
        if((transform.position == pos) && (brd.array2D[(int)pos.x, (int)pos.y-1] == 0 || brd.array2D[(int)pos.x, (int)pos.y-1] == 110))
        {
            brd.array2D[(int)pos.x, (int)pos.y-1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
        }
        else if((brd.array2D[(int)pos.x, (int)pos.y-1] == 10 || brd.array2D[(int)pos.x, (int)pos.y-1] == 4) && (transform.position == pos))
        {
            // Right is tried first, so a stone with room on both sides always rolls right.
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





		
		if((Input.GetKey(KeyCode.D) || sw.dir == 6) && (transform.position == pos) && brd.fg == true && brd.fgf == true && player.transform.position == brd.pospl)
		{
			
			// The player's cell becomes 0, the stone's old cell becomes 3 and the next cell
			// becomes 4, so the grid shifts the pair a full cell while brd.pospl moves only half a
			// cell.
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

		
		// At 5 units per second, a one-cell step takes 0.2 s, and the equality guards above keep
		// every other step idle until it ends.
		transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
        transform.eulerAngles = new Vector3( 0, 0, xa );

    }
}

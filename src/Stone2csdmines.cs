/*
 * Moves a stone on brd.array2D, where its own cell holds 4 and the player's holds 3. Once at its
 * target, it falls into a 0 or 110 below. If it rests on a 10 or a 4, it rolls right, or else
 * left, when the side cell and the cell under it are 0. It can also be pushed with D/A or sw.dir
 * 6/4. It counts the cells it falls in km, and when it comes to rest on a 5 after two or more
 * cells, it writes 51 into that cell.
 */
using UnityEngine;

public class Stone2csdmines : MonoBehaviour
{

    private Vector3 pos;
    private int ka;
    /// <summary>
    /// Cells dropped in the current fall. It starts at 0, so a stone placed two empty cells above a
    /// 5 converts that 5 on its first landing.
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
            brd.array2D[(int)pos.x, (int)pos.y-1] = 4;
            brd.array2D[(int)pos.x, (int)pos.y] = 0;
            pos += Vector3.down;
            // One increment per cell fallen. Sideways rolls and pushes leave km unchanged.
            km += 1;
        }
        else if((brd.array2D[(int)pos.x, (int)pos.y-1] == 10 || brd.array2D[(int)pos.x, (int)pos.y-1] == 4 ) && (transform.position == pos))
        {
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



        // After a one-cell drop onto a non-empty cell, or any drop onto something other than a 5,
        // km is cleared, so only the current drop counts toward the two-cell rule below.
        if(!(brd.array2D[(int)pos.x, (int)pos.y-1] == 0) && (transform.position == pos) && (km == 1 || brd.array2D[(int)pos.x, (int)pos.y-1] != 5))
        {
            km = 0;

        }
        // Trace: the stone falls two cells onto a 5, so km = 2. The clearing check above fails
        // because km is not 1 and the cell below is a 5, so this branch writes 51 and zeros km.
        // After a one-cell fall, km = 1 is cleared first, and this branch does not run.
        if(brd.array2D[(int)pos.x, (int)pos.y-1] == 5 && (transform.position == pos) && km >= 2)
        {

            brd.array2D[(int)pos.x, (int)pos.y-1] = 51;
            km = 0;
        }





		
		if((Input.GetKey(KeyCode.D) || sw.dir == 6) && (transform.position == pos) && brd.fg == true && brd.fgf == true && player.transform.position == brd.pospl)
		{
			
			// A push needs the player's 3 directly left and a 0 directly right. The stone then
			// moves a full cell in the grid, while brd.pospl advances only half a cell.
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

		
		// MoveTowards limits each frame's travel to speed * deltaTime, so the equality checks only
		// pass once the sprite sits exactly on pos.
		transform.position = Vector3.MoveTowards(transform.position, pos, Time.deltaTime * speed);
        transform.eulerAngles = new Vector3( 0, 0, xa );

    }
}
